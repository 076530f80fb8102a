using UnityEngine;

/// <summary>
/// A player's health bar: damage and healing keep currentHealth between 0 and maxHealth, and the
/// bar's width follows it.
/// </summary>
public class healthBar : MonoBehaviour
{
    public int maxHealth = 10;
    public int currentHealth;

    void Awake()
    {
        currentHealth = maxHealth;
    }

    public void minus()
    {
        change(-1);
    }
    public void minus1()
    {
        change(-1);
    }
    public void minus2()
    {
        change(-2);
    }
    public void minus3()
    {
        change(-3);
    }
    public void healing3()
    {
        change(3);
    }

    void change(int amount)
    {
        currentHealth = System.Math.Clamp(currentHealth + amount, 0, maxHealth);
        Vector3 scale = transform.localScale;
        scale.x = (float)currentHealth / maxHealth;
        transform.localScale = scale;
    }
}
