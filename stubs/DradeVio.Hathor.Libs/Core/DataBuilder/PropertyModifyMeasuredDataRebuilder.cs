// Stand-in for the vendor framework's property rewriter (DradeVio.Hathor.Libs.Core.DataBuilder.PropertyModifyMeasuredDataRebuilder).
using System.Linq;
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core.DataBuilder
{
    /// <summary>Rebuilds measured data with one property replaced in its spectrum and colour banks.</summary>
    public class PropertyModifyMeasuredDataRebuilder
    {
        private readonly MeasuredData _data;
        private readonly DataAttribute _dataAttribute;
        private IProperty _oldProperty;
        private IProperty _newProperty;

        public PropertyModifyMeasuredDataRebuilder(MeasuredData data, DataAttribute dataAttribute)
        {
            _data = data;
            _dataAttribute = dataAttribute;
        }

        public void SetModifyPropertyForSpectrumAndColorData(IProperty oldProperty, IProperty newProperty)
        {
            _oldProperty = oldProperty;
            _newProperty = newProperty;
        }

        public MeasuredData Build()
        {
            foreach (var bank in _data.Banks.Where(b => b is SpectrumBank || b is ColorBank))
            {
                IProperty current;
                if (_oldProperty != null && bank.Properties.TryGetValue(_oldProperty.Code, out current) && Equals(current, _oldProperty))
                {
                    bank.Properties[_newProperty.Code] = _newProperty;
                }
            }
            return new MeasuredData(_dataAttribute, _data.Banks);
        }
    }
}
