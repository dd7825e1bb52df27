/*
 * Destroys its own game object when a 2D collider named Andy enters its trigger.
 */
using UnityEngine;

public class removeInstruction : MonoBehaviour
{
    public void GoAway()
    {
        Destroy(this.gameObject);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Andy")
        {
            GoAway();
        }
    }
}
