using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Counts the enemies left and drives the enemy bar; bosses are forwarded to BossCounter.
/// </summary>
public class enemyCounter : MonoBehaviour
{
    Image Bar;
    public float currentNum;
    public float enemies = 209, numBossesKill;
   
    public BossCounter c;
  public float numberEnemies;

    // Start is called before the first frame update
    void Start()
    {
        Bar = GetComponent<Image>();

        // Needs a BossCounter in the scene for BossesKilled to work.
        c = GameObject.FindObjectOfType<BossCounter>();
    }

    // Update is called once per frame
    void Update()
    {
        currentNum = enemies;
        // fillAmount is the share of enemies left; e.g. 100 of 200 gives 0.5. numberEnemies has to
        // be set above zero.
        Bar.fillAmount = currentNum / numberEnemies;
    }

    public void decrementThem()
    {
        enemies = enemies - 1;
    }

    public void BossesKilled()
    {
        c.decrementThem();
    }
}
