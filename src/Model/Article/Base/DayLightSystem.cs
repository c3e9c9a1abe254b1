/*
 * Abstract bases of the article kinds. DayLightSystem carries identity, marketing data, mounting
 * place, layers and outer geometry, FacadeSystem adds nothing, and RoofSystem adds a mean sprout
 * factor that is null when not given. Layers starts as an empty list.
 */
using System;
using System.Collections.Generic;
using Landeno.Tgl.Data.Model.Body;
using Landeno.Tgl.Data.Model.Marketing;

namespace Landeno.Tgl.Data.Model.Article.Base
{
    public abstract class DayLightSystem
    {
        public Guid InternalIdentifier { get; set; }

        public MarketingInfo MarketingInfo { get; set; }

        public MountingPlace MountingPlace { get; set; }

        public List<Measurement.Layer> Layers { get; set; } = new List<Measurement.Layer>();

        public Body.Shape.Geometry Geometry { get; set; }
    }

    public abstract class FacadeSystem : DayLightSystem
    {
    }

    public abstract class RoofSystem : FacadeSystem
    {
        public double? MeanSproutFactor { get; set; }
    }
}
