/*
 * Combinable places: Inside | Outside is 3, and 0 names no place.
 */
using System;

namespace Landeno.Tgl.Data.Model.Body
{
    [Flags]
    public enum MountingPlace
    {
        Inside = 1,
        Outside = 2
    }
}
