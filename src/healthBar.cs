using UnityEngine.UI;
using UnityEngine;

public class healthBar : MonoBehaviour
{
    Image HealthBar;
    public float CurrentHealth;
    float MaxHealth = 100f;
    PlayerMovement Player;

    // Start is called before the first frame update
    void Start()
    {
        HealthBar = GetComponent<Image>();
        Player = GameObject.FindObjectOfType<PlayerMovement>();
    }

    // Update is called once per frame
    void Update()
    {
        // Reads player health every frame, so a PlayerMovement must stay in the scene.
        CurrentHealth = Player.health;

        // Uses a fixed 100 as the maximum; e.g. 40 health fills 0.4.
        HealthBar.fillAmount = CurrentHealth / MaxHealth;

    }
}
