/*
 * Scores a password as a PasswordScore and rejects it when the score falls below a configurable
 * minimum. Validate calls CheckStrongPassword, which counts up to four criteria met by Value. It
 * stores the result in Score so callers can read it afterward, then compares it with MinimumScore.
 * IsPasswordEmpty is a separate check that Validate does not call.
 */
using System.Text.RegularExpressions;
using MILEZO.Shared.Core.Error;
using MILEZO.Shared.Core.Resources;

namespace MILEZO.Shared.Core.Validator
{
    /// <summary>
    /// Strong password validator.
    /// </summary>
    public class StrongPasswordValidator : IValidator
    {
        #region Members

        /// <summary>
        /// Core Validator Error Helper
        /// </summary>
        private readonly BaseErrorHelper mErrorHelper = new SharedCoreErrorHelper();

        /// <summary>
        /// Current Password Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Password Strength Score
        /// </summary>
        public PasswordScore Score { get; set; }

        /// <summary>
        /// Minimum Password Strength Score
        /// </summary>
        public PasswordScore MinimumScore { get; set; }

        /// <summary>
        /// Strong Password Base Length
        /// </summary>
        private int mLength = 8;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Strong password validator constructor.
        /// </summary>
        /// <param name="minimumScore">Minimum Required Password Score</param>
        public StrongPasswordValidator(PasswordScore minimumScore = PasswordScore.Fair)
        {
            // Defaults to Fair, which needs at least two criteria under the mapping in
            // CheckStrongPassword.
            this.MinimumScore = minimumScore;
        }

        #endregion Constructor

        /// <summary>
        /// Validate password strength.
        /// </summary>
        public ErrorInfo Validate()
        {
            this.Score = this.CheckStrongPassword();
            // Compares by the enum's underlying values, so the order of the PasswordScore members
            // decides which scores pass.
            if (this.Score < this.MinimumScore)
            {
                return this.mErrorHelper.GetErrorInfo(SharedCoreErrorCode.NonStrongPassword, ErrorType.Error);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Validate is passsword empty.
        /// </summary>
        public ErrorInfo IsPasswordEmpty()
        {
            // Reports RequiredInput for a null or empty value; Validate on the same value would
            // instead yield a TooShort score.
            if (string.IsNullOrEmpty(this.Value))
            {
                return this.mErrorHelper.GetErrorInfo(SharedCoreErrorCode.RequiredInput, ErrorType.Error);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Check strong password.
        /// </summary>
        private PasswordScore CheckStrongPassword()
        {
            int score = 0;
            // A null or empty value, or one shorter than 8 characters, skips every criterion,
            // leaving score 0 and TooShort.
            if (!string.IsNullOrEmpty(this.Value) && this.Value.Length >= this.mLength)
            {
                score++;

                // Example: "Password1" gets 1 for its length, 1 here for having a digit and a
                // letter, and 1 below for mixed case, giving 3 and Good.
                if (Regex.Match(this.Value, @"\d+", RegexOptions.ECMAScript).Success &&
                    Regex.Match(this.Value, @"[a-zA-Z]", RegexOptions.ECMAScript).Success)
                {
                    score++;
                }

                if (Regex.Match(this.Value, @"[a-z]", RegexOptions.ECMAScript).Success &&
                    Regex.Match(this.Value, @"[A-Z]", RegexOptions.ECMAScript).Success)
                {
                    score++;
                }

                // The leading dot requires some character before the listed symbol, and the commas
                // inside the brackets also count as symbols, so "Password1!" scores 4.
                if (Regex.Match(this.Value, @".[!,@,#,$,%,^,&,*,?,_,~,-,£,(,)]", RegexOptions.ECMAScript).Success)
                {
                    score++;
                }
            }

            // Scores 0 to 4 map one to one onto TooShort, Weak, Fair, Good and Strong.
            if (score <= 0)
            {
                return PasswordScore.TooShort;
            }
            else if (score == 1)
            {
                return PasswordScore.Weak;
            }
            else if (score == 2)
            {
                return PasswordScore.Fair;
            }
            else if (score == 3)
            {
                return PasswordScore.Good;
            }
            else
            {
                return PasswordScore.Strong;
            }
        }
    }
}
