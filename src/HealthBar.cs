/*
 * Each physics step, sets the attached Image's fill from the PlayerHealth's current, minimum and
 * maximum health.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    [SerializeField] private PlayerHealth health;

    private Image image;

    private void Awake()
    {
        image = GetComponent<Image>();
    }

    private void FixedUpdate()
    {
        image.fillAmount = UsefulThings.Remap(health.HealthStat, health.MinHealth, health.MaxHealth, 0, 1);
    }
}
