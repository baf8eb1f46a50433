/*
 * Checks the shared calculation and validation rules directly, with no app or server running. The
 * FCR tests build per-day feed and weight records. The other tests cover a unit conversion round
 * trip, the numeric and e-mail validators' results and the country list read from resources. Each
 * test builds its input inline and asserts on a single outcome.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.Shared.Core;
using MILEZO.Shared.Core.Data.Country;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Core.Validator;
using MILEZO.Shared.Production.Fcr;
using Xunit;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The shared rules (MILEZO.Shared.Core and MILEZO.Shared.Production) that the daily inputs,
    /// the forms and the error messages rest on.
    /// </summary>
    public class SharedRulesTests
    {
        /// <summary>
        /// Builds one day's record. A null feed or weight leaves that value unentered for the day,
        /// which is what the error check below looks for.
        /// </summary>
        static FcrRequestArg Day(int day, decimal? feed, decimal? weight) =>
            new FcrRequestArg { BatchDay = day, FeedConsumption = feed, Weight = weight };

        [Fact]
        public void TotalFcrOfAnAsHatchedBatchIsFeedOverGain()
        {
            // The expected 5 matches the feed summed over the days, 0 + 4 + 6 = 10, divided by the
            // last weight of 2.
            var days = new List<FcrRequestArg> { Day(0, 0, null), Day(5, 4, 1), Day(10, 6, 2) };

            decimal? fcr = FcrCalculation.GetTotalFcr(days, new List<FcrRequestArg>(), 0, 10, Gender.AsHatched, 10, null, ActivityType.MoveIn);

            Assert.Equal(5m, fcr);
        }

        [Fact]
        public void TotalFcrAfterASplitCarriesTheFeedBeforeTheMove()
        {
            var before = new List<FcrRequestArg> { Day(0, 0, null), Day(10, 10, 2) };
            // The day 15 record carries feed but no weight.
            var after = new List<FcrRequestArg> { Day(15, 6, null), Day(20, 6, 4) };

            decimal? fcr = FcrCalculation.GetTotalFcr(before, after, 0, 20, Gender.Male, 10, 2, ActivityType.Move);

            // (5 * 2 kg before the move + 12 after) / 4 kg
            Assert.Equal(5.5m, fcr);
        }

        [Fact]
        public void TotalFcrIsFlaggedWhenADayLacksFeedOrWeight()
        {
            // Three days, each with feed 1 and a weight of 1, 2 and 3, so no value is missing.
            var complete = Enumerable.Range(0, 3).Select(d => Day(d, 1, d + 1)).ToList();
            // Only day 1 lacks its feed, and that gap alone is enough to flag the total.
            var incomplete = new List<FcrRequestArg> { Day(0, 1, 1), Day(1, null, 2), Day(2, 1, 3) };

            Assert.False(FcrCalculation.GetTotalFcrError(complete, null, Gender.AsHatched, 2, 2));
            Assert.True(FcrCalculation.GetTotalFcrError(incomplete, null, Gender.AsHatched, 2, 2));
        }

        [Fact]
        public void UnitsConvertFromTheBaseUnitAndBack()
        {
            var fahrenheit = new Fahrenheit();

            // 100 converts to 100 * 9 / 5 + 32 = 212. Rounding to six places keeps any decimal
            // remainder of the conversion out of both comparisons.
            Assert.Equal(212m, decimal.Round(fahrenheit.GetConvertedValue(100m), 6));
            Assert.Equal(100m, decimal.Round(fahrenheit.GetOriginalValue(fahrenheit.GetConvertedValue(100m)), 6));
        }

        [Fact]
        public void NumericValidatorNamesTheFieldInItsMessage()
        {
            var validator = new BaseNumericValidator("Age") { Min = 1, Max = 10 };

            validator.Value = 5;
            Assert.Null(validator.Validate());

            validator.Value = 11;
            ErrorInfo outOfRange = validator.Validate();
            Assert.Equal("Age is out of range.", outOfRange.Message);
            // The expected code puts the platform value in the bits from 20 up and the shared
            // error code in the low bits, so a platform value p gives p * 1,048,576 plus the code.
            Assert.Equal(((int)PlatformType.Shared << 20) + (int)SharedCoreErrorCode.PropertyOutOfRange, outOfRange.Code);

            validator.Value = -1;
            // -1 is also below Min, yet the message is "invalid" rather than "out of range".
            Assert.Equal("Age is invalid.", validator.Validate().Message);
        }

        [Fact]
        public void EmailValidatorChecksEmptinessFormatAndLength()
        {
            // A missing value passes only when empty is allowed; the default constructor rejects
            // it.
            Assert.Null(new EmailValidator(allowEmpty: true).Validate());
            Assert.NotNull(new EmailValidator().Validate());
            Assert.Null(new EmailValidator { Value = "farmer@example.com" }.Validate());
            Assert.NotNull(new EmailValidator { Value = "farmer@" }.Validate());
            // 95 + 12 = 107 characters in an otherwise well-formed address, so the rejection comes
            // from the length.
            Assert.NotNull(new EmailValidator { Value = new string('a', 95) + "@example.com" }.Validate());
        }

        [Fact]
        public void CountriesReadTheirNamesFromTheResources()
        {
            // The lookup uses the lowercase id, and the display name is read from the resources.
            Assert.Equal("Aland Islands", Countries.GetList().Single(c => c.Id == "ax").Display);
        }
    }
}
