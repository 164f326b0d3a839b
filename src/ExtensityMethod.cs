/*
 * Treats two floats as equal when they differ by less than 0.001.
 */
using UnityEngine;

namespace ExtensityMethodLibrary
{
    public static class ExtensityMethod
    {
        public static bool FloatEqule(float a, float b)
        {
            return Mathf.Abs(a - b) < 0.001f;
        }
    }
}
