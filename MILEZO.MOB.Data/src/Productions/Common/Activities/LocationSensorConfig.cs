using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.Common.Activities
{
    /// <summary>
    /// Sensor placements as the location readings store them: the int value of
    /// <see cref="SensorPlacement"/>.
    /// </summary>
    public static class LocationSensorConfig
    {
        public static class Placement
        {
            /// <summary>
            /// Readings of sensors placed elsewhere than inside or outside the house.
            /// </summary>
            public const int Others = (int)SensorPlacement.Other;
        }
    }
}
