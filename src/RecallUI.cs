/*
 * Each physics step, scales the RectTransform's x to the absolute value of the ability's remaining
 * recall time, keeping y.
 */
using UnityEngine;

public class RecallUI : MonoBehaviour
{
    [SerializeField] private Ability ability;

    private RectTransform rectTransform;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    private void FixedUpdate()
    {
        rectTransform.localScale = new Vector3(Mathf.Abs(ability.GetRecallTimeLeft()), rectTransform.localScale.y, 1);
    }

}
