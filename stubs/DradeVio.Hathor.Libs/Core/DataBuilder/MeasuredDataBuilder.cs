// Stand-in for the vendor framework's measured data builder (DradeVio.Hathor.Libs.Core.DataBuilder.MeasuredDataBuilder).
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Hathor.Libs.Core.DataBuilder
{
    /// <summary>Starts bank builders and builds measured data of all of them, in the order they were started.</summary>
    public class MeasuredDataBuilder
    {
        private readonly List<MeasuredDataComponentBuilder> _builders = new List<MeasuredDataComponentBuilder>();

        public MeasuredDataBuilder(DataAttribute dataAttribute)
        {
            DataAttribute = dataAttribute;
        }

        public DataAttribute DataAttribute { get; }

        public SpectrumBuilder NewSpectrum()
        {
            return Start(new SpectrumBuilder());
        }

        public XYZBuilder NewColor()
        {
            return Start(new XYZBuilder());
        }

        public ColorimetricBuilder NewColorimetric()
        {
            return Start(new ColorimetricBuilder());
        }

        private T Start<T>(T builder) where T : MeasuredDataComponentBuilder
        {
            _builders.Add(builder);
            return builder;
        }

        public MeasuredData Build()
        {
            foreach (var xyz in _builders.OfType<XYZBuilder>())
            {
                xyz.Complete();
            }
            return new MeasuredData(DataAttribute, _builders.Select(b => (IMeasuredDataComponent)b.Build()));
        }
    }
}
