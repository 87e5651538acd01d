/*
 * Holds one cached 0.1-second wait that coroutines can yield repeatedly.
 */
using UnityEngine;

public static class Constants
{
    public static class WaitSeconds
    {
        public static readonly WaitForSeconds wait0_1s = new WaitForSeconds(0.1f);
    }
}
