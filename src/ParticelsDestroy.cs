/*
 * Declares a private ParticleSystem field and has no methods.
 */
using UnityEngine;

public class ParticelsDestroy : MonoBehaviour
{
    private ParticleSystem particle;
}
