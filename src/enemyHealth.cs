/*
 * Floating health slider: Update keeps it over its parent object plus Offset, and SetHealth hides
 * it at full health, sets its value and tints the fill from Low when empty to High when full; at
 * half health the colour sits midway.
 */
using UnityEngine;
using UnityEngine.UI;

public class enemyHealth : MonoBehaviour
{
    public Slider Slider;
    public Color Low;
    public Color High;
    public Vector3 Offset;
    Enemy enemy;

    private void Update()
    {
        Slider.transform.position = Camera.main.WorldToScreenPoint(transform.parent.position + Offset);
    }


    public void SetHealth(float health, float maxHealth)
    {
        Slider.gameObject.SetActive(health < maxHealth);
        Slider.maxValue = maxHealth;
        Slider.value = health;
        Debug.Log("hello from the health code");
        Slider.fillRect.GetComponentInChildren<Image>().color = Color.Lerp(Low, High, Slider.normalizedValue);
    }
}
