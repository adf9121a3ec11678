// Stand-in for the vendor framework's tolerance group trait (DradeVio.Hathor.Libs.Core.GroupTrait).
using System;
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>What a tolerance group applies to: no detail, a specular component, or a backing.</summary>
    public class GroupTrait : IEquatable<GroupTrait>
    {
        public static readonly GroupTrait NoTrait = new GroupTrait(GroupTraitType.NoDetail, null);

        public static readonly GroupTrait Sci = new GroupTrait(GroupTraitType.SCI, SpecularComponent.SCI);

        public static readonly GroupTrait Sce = new GroupTrait(GroupTraitType.Component, SpecularComponent.SCE);

        private GroupTrait(GroupTraitType type, IProperty detail)
        {
            Type = type;
            Detail = detail;
        }

        public GroupTrait(OpacityBacking backing) : this(GroupTraitType.Opacity, backing)
        {
        }

        public GroupTrait(HazeBacking backing) : this(GroupTraitType.Haze, backing)
        {
        }

        public GroupTraitType Type { get; }

        public IProperty Detail { get; }

        public bool Equals(GroupTrait other)
        {
            return other != null && other.Type == Type && Equals(other.Detail, Detail);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GroupTrait);
        }

        public override int GetHashCode()
        {
            return (int)Type ^ (Detail == null ? 0 : Detail.GetHashCode());
        }
    }
}
