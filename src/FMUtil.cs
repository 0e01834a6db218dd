/*
 * Converts 0–255 colour channels to Unity's 0–1 floats: 255 gives 1 and 51 gives 0.2.
 */
using UnityEngine;

namespace Assets.Scripts.Util
{
    public static class FMUtil
    {
        public static Color ColorPercentFromBinary(int r, int g, int b, int a)
        {
            return new Color(r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f);
        }
    }
}
