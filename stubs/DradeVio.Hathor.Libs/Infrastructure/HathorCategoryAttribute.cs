// Stand-in for the vendor framework's view category attribute (DradeVio.Hathor.Libs.Infrastructure.HathorCategoryAttribute).
using System;

namespace DradeVio.Hathor.Libs.Infrastructure
{
    [AttributeUsage(AttributeTargets.Property)]
    public class HathorCategoryAttribute : Attribute
    {
        public HathorCategoryAttribute(string category, string nameId)
        {
            Category = category;
            NameId = nameId;
        }

        public string Category { get; }

        public string NameId { get; }
    }
}
