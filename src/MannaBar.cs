/*
 * Each physics step, sets the attached Image's fill from the linked Manna's current value within
 * its minimum and maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class MannaBar : MonoBehaviour
{
    [SerializeField] private Manna manna;

    private Image image;

    private void Awake()
    {
        image = GetComponent<Image>();
    }

    private void FixedUpdate()
    {
        image.fillAmount = UsefulThings.Remap(manna.MannaStat, manna.MinManna, manna.MaxManna, 0, 1);
    }
}
