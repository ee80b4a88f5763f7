/*
 * Device values shared across scenes for the whole run; onlyOnce records that they are filled.
 */
using UnityEngine;

public class StaticVariables
{
    public static int SystemMemorySize;
    public static int videoGraphicsMemorySize;
    public static bool supportShadows;
    public static bool onlyOnce;
}
