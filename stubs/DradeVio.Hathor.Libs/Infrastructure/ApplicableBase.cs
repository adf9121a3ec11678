// Stand-in for the vendor framework's settings view model base (DradeVio.Hathor.Libs.Infrastructure.ApplicableBase).
using System.Collections.Generic;
using Prism.Mvvm;

namespace DradeVio.Hathor.Libs.Infrastructure
{
    /// <summary>Holds the properties a settings view shows.</summary>
    public abstract class ApplicableBase : BindableBase
    {
        private readonly List<IApplicableProperty> _properties = new List<IApplicableProperty>();

        public IReadOnlyList<IApplicableProperty> Properties
        {
            get { return _properties; }
        }

        protected void AddProperty(IApplicableProperty property)
        {
            _properties.Add(property);
        }

        /// <summary>Called when the view is left.</summary>
        public abstract void Suspend();
    }
}
