// Stand-in for the vendor framework's colour list item (DradeVio.Hathor.Libs.Core.QC.ColorListItem).
namespace DradeVio.Hathor.Libs.Core.QC
{
    /// <summary>A colour value or colour difference item with how it is shown and computed.</summary>
    public class ColorListItem : ICalcColorListItem
    {
        public ColorListItem(int id, ObservationConditionItem observationConditionItem, bool isJudgeable, ListItemScope scope,
            string dispString, string dispStringSelected, int decimalDigit, CalcColorParameterCollection parameters,
            string dispStringSerialPrint)
        {
            Id = id;
            ObservationConditionItem = observationConditionItem;
            IsJudgeable = isJudgeable;
            Scope = scope;
            DispString = dispString;
            DispStringSelected = dispStringSelected;
            DecimalDigit = decimalDigit;
            Parameters = parameters;
            DispStringSerialPrint = dispStringSerialPrint;
        }

        public ColorListItem(int id, ObservationConditionItem observationConditionItem, ListItemScope scope,
            string dispString, string dispStringSelected, int decimalDigit, CalcColorParameterCollection parameters,
            string dispStringSerialPrint)
            : this(id, observationConditionItem, true, scope, dispString, dispStringSelected, decimalDigit, parameters, dispStringSerialPrint)
        {
        }

        public int Id { get; }

        public ObservationConditionItem ObservationConditionItem { get; }

        public bool IsJudgeable { get; }

        public ListItemScope Scope { get; }

        public string DispString { get; }

        public string DispStringSelected { get; }

        public string DispStringSerialPrint { get; }

        public int DecimalDigit { get; }

        public CalcColorParameterCollection Parameters { get; }

        /// <summary>True when the value depends on the observer and illuminant (every colour item does).</summary>
        public bool IsNecessaryObservationCondition()
        {
            return true;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ColorListItem;
            return other != null && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }
    }
}
