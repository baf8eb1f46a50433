/*
 * Combined per-day view of a curve profile, gathering death rate, climate, weight, feed, water and
 * egg figures for one Day. Every figure is a nullable decimal, so a day may lack any of them.
 * Unlike the single-kind value responses, it has no Id, Ctime or Cby.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    public interface ICurveDailyValueResponseDto
    {
        Guid FarmId { get; set; }        
        Guid CurveProfileId { get; set; }
        int Day { get; set; }
        decimal? DeathRate { get; set; }        
        decimal? TemperatureMin { get; set; }        
        decimal? TemperatureMax { get; set; }
        decimal? HumidityMin { get; set; }
        decimal? HumidityMax { get; set; }
        decimal? WeightPerAnimal { get; set; }
        decimal? FeedPerAnimalMin { get; set; }
        decimal? FeedPerAnimalMax { get; set; }
        decimal? WaterPerAnimalMin { get; set; }
        decimal? WaterPerAnimalMax { get; set; }
        decimal? EggsPerHenHoused { get; set; }
        decimal? EggWeight { get; set; }        
        decimal? LayingRate { get; set; }
    }
}
