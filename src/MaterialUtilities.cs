/*
 * Converts between linear and gamma-encoded values using the two branches of the sRGB transfer
 * curve. Inputs are not clamped to 0..1, and any value at or below the threshold, negatives
 * included, takes the linear branch.
 */
using System;

namespace Landeno.Tgl.Data.Ddls
{
    public static class MaterialUtilities
    {
        /// <summary>
        /// Linear to encoded: for example 0.5 goes through the power branch, 1.055 × 0.5^(1/2.4) −
        /// 0.055, giving about 0.735.
        /// </summary>
        public static double AddGammaCorrection(double factor)
        {
            var result = factor;
            if (result <= 0.0031308)
            {
                result *= 12.92;
            }
            else
            {
                result = 1.055 * Math.Pow(result, (1.0 / 2.4)) - 0.055;
            }
            return result;
        }

        /// <summary>
        /// Encoded to linear: for example 0.5 gives ((0.5 + 0.055) / 1.055)^2.4, about 0.214,
        /// reversing AddGammaCorrection.
        /// </summary>
        public static double RemoveGammaCorrection(double factor)
        {
            var result = factor;
            if (result <= 0.04045)
            {
                result /= 12.92;
            }
            else
            {
                result = Math.Pow((result + 0.055) / 1.055, 2.4);
            }
            return result;
        }
    }
}
