using UnityEngine.UI;
using UnityEngine;

public class BossCounter : MonoBehaviour
{
    Image Bar;
    public float currentNum;
    public float enemies = 8, numBossesKill, numberEnemies;
 

    // Start is called before the first frame update
    void Start()
    {
        Bar = GetComponent<Image>();
        
    }

    // Update is called once per frame
    void Update()
    {
        currentNum = enemies;
        // fillAmount is the share of bosses left; e.g. 4 left of 8 gives 0.5. numberEnemies has to
        // be set above zero.
        Bar.fillAmount = currentNum / numberEnemies;
    }

    /// <summary>
    /// Reached through enemyCounter.BossesKilled when a "Titan" enemy dies.
    /// </summary>
    public void decrementThem()
    {
        enemies = enemies - 1;
        
    }

}
