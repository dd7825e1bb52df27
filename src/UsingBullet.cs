/*
 * Shows which bullet is in use by keeping exactly one of the Green, Normal and Big objects active;
 * each set method enables its own object and hides the other two.
 */
using UnityEngine;

public class UsingBullet : MonoBehaviour
{
    public GameObject Green;
    public GameObject Normal;
    public GameObject Big;

    public void setGreen()
    {
        Green.SetActive(true);
        Normal.SetActive(false);
        Big.SetActive(false);
    }

    public void setNormal()
    {
        Green.SetActive(false);
        Normal.SetActive(true);
        Big.SetActive(false);
    }

    public void setBig()
    {
        Green.SetActive(false);
        Normal.SetActive(false);
        Big.SetActive(true);
    }
}
