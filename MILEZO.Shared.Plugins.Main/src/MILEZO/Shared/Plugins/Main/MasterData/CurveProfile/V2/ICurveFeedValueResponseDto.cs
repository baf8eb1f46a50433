/*
 * Feed curve value as returned, adding Id, FarmId, Ctime and Cby to the request members.
 * WeightPerAnimal and the FeedPerAnimalMin and FeedPerAnimalMax pair are non-nullable, while each
 * of the five component percentages may be null.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    public interface ICurveFeedValueResponseDto
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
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
        long Ctime { get; set; }
        Guid Cby { get; set; }
    }
}
