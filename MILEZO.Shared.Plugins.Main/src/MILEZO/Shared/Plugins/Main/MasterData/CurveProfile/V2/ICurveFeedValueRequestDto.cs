/*
 * One day of feed curve values, linked by FeedCurveId. WeightPerAnimal and the feed min/max pair
 * are required decimals, while the five component percentages are nullable and numbered 01 to 05,
 * like the component ids of ICurveFeedRequestDto.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    public interface ICurveFeedValueRequestDto
    {
        Guid CurveProfileId { get; set; }
        Guid FeedCurveId { get; set; }
        bool IsAuto { get; set; }
        int Day { get; set; }
        decimal WeightPerAnimal { get; set; }
        decimal FeedPerAnimalMin { get; set; }
        decimal FeedPerAnimalMax { get; set; }
        decimal? Component01Percentage { get; set; }
        decimal? Component02Percentage { get; set; }
        decimal? Component03Percentage { get; set; }
        decimal? Component04Percentage { get; set; }
        decimal? Component05Percentage { get; set; }
    }
}
