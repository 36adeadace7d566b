/*
 * Coroutine helper that waits about dellay seconds, measured in scaled frame time, and then
 * invokes the callback.
 */
using System.Collections;
using UnityEngine;

public static class Recall
{
    public static IEnumerator RecallTimer(float dellay, System.Action callBack)
    {
        float _time = 0;
        // The loop runs until _time goes above 1, so the check after it always passes.
        for (; _time <= 1f; _time += Time.deltaTime/dellay)
        {
            yield return null;
        }

        if (_time >= 1)
            callBack.Invoke();
    }
}
