/*
 * Quits the running application when its public Pressed method is called.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour
{

    public void Pressed()
    {
        Application.Quit();
    }
}
