/*
 * One tolerance row identified by ItemCode, holding upper and lower limits and a switch for each.
 * The difference routine matches rows by position, compares all four values, and keys its change
 * flags by ItemCode.
 */
namespace Control
{
    public class ToleranceTable700d
    {
        #region Constructors
        /// <summary>
        /// The parameterless form leaves ItemCode null; it lets serializers such as XmlSerializer,
        /// which need a parameterless constructor, create rows.
        /// </summary>
        public ToleranceTable700d()
        {
        }
        public ToleranceTable700d(string code)
        {
            ItemCode = code;
        }
        public ToleranceTable700d(string code, double upper, double lower, bool isUpperActive, bool isLowerActive)
        {
            ItemCode = code;
            UpperLimit = upper;
            LowerLimit = lower;
            IsUpperActive = isUpperActive;
            IsLowerActive = isLowerActive;
        }
        #endregion

        #region Members
        public string ItemCode { get; set; }

        public double UpperLimit { get; set; }

        public double LowerLimit { get; set; }

        public bool IsUpperActive { get; set; }

        public bool IsLowerActive { get; set; }
        #endregion
    }
}
