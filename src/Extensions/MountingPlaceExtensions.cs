/*
 * Chooses a mounting type from mounting-place flags and the system's kind, testing the cases in
 * order with the first match winning.
 */
using Landeno.Tgl.Data.Model.Article.Base;
using Landeno.Tgl.Data.Model.Body;

namespace Landeno.Tgl.Data.Ddls.Extensions
{
    public static class MountingPlaceExtensions
    {
        public static MountingType ToMountingType(this MountingPlace mountingPlace, DayLightSystem dayLightSystem)
        {
            // A roof system is always mounted roof-outside, whatever flags mountingPlace carries.
            if (dayLightSystem is RoofSystem)
            {
                return MountingType.RoofOutside;
            }
            else if (mountingPlace.HasFlag(MountingPlace.Inside) && mountingPlace.HasFlag(MountingPlace.Outside))
            {
                return MountingType.WallInsideOutside;
            }
            else if (mountingPlace == MountingPlace.Inside)
            {
                return MountingType.WallInside;
            }

            // Fallback for Outside alone, for no flags, and for Inside combined with flags other
            // than Outside, because the previous check needs exact equality with Inside.
            return MountingType.WallOutside;
        }
    }
}
