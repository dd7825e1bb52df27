/*
 * Each frame, once the enemy counter is at zero or below, shows the end menu and sets
 * Time.timeScale to 0 to freeze time-scaled play.
 */
using UnityEngine;

public class endGame : MonoBehaviour
{
    public enemyCounter enemy;
    public BossCounter Bosses;
    public GameObject EndMenuUI;


    // Update is called once per frame
    void Update()
    {
        if (enemy.enemies <= 0)
        {
            EndG();
        }
    }


    public void EndG()
    {
        EndMenuUI.SetActive(true);
        Time.timeScale = 0f;
    }
}
