// Stand-in for the vendor framework's on/off text attribute (DradeVio.Hathor.Libs.Infrastructure.HathorBooleanDisplayStringAttribute).
using System;

namespace DradeVio.Hathor.Libs.Infrastructure
{
    [AttributeUsage(AttributeTargets.Property)]
    public class HathorBooleanDisplayStringAttribute : Attribute
    {
        public HathorBooleanDisplayStringAttribute(string trueId, string falseId)
        {
            TrueId = trueId;
            FalseId = falseId;
        }

        public string TrueId { get; }

        public string FalseId { get; }
    }
}
