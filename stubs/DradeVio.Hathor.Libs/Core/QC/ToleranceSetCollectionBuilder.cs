// Stand-in for the vendor framework's tolerance set builder (DradeVio.Hathor.Libs.Core.QC.ToleranceSetCollectionBuilder).
using System.Collections.Generic;

namespace DradeVio.Hathor.Libs.Core.QC
{
    public class ToleranceSetCollectionBuilder
    {
        private readonly Dictionary<GroupTrait, ToleranceGroupBuilder> _groups = new Dictionary<GroupTrait, ToleranceGroupBuilder>();
        private readonly ToleranceGroupBuilder _total = new ToleranceGroupBuilder();
        private Dictionary<GroupTrait, bool> _groupJudgeable = new Dictionary<GroupTrait, bool>();
        private bool _totalJudgeable;

        public ToleranceGroupBuilder ToleranceFor(GroupTrait group)
        {
            ToleranceGroupBuilder builder;
            if (!_groups.TryGetValue(group, out builder))
            {
                builder = new ToleranceGroupBuilder();
                _groups.Add(group, builder);
            }
            return builder;
        }

        public ToleranceGroupBuilder ToleranceForTotal()
        {
            return _total;
        }

        public void SetGroupJudgeable(Dictionary<GroupTrait, bool> groupJudgeable)
        {
            _groupJudgeable = new Dictionary<GroupTrait, bool>(groupJudgeable);
        }

        public void SetTotalJudgeable(bool isJudgeable)
        {
            _totalJudgeable = isJudgeable;
        }

        public BankToleranceCollection Build()
        {
            var collection = new BankToleranceCollection { Total = _total.Build(_totalJudgeable) };
            foreach (var group in _groups)
            {
                bool judgeable;
                _groupJudgeable.TryGetValue(group.Key, out judgeable);
                collection.Add(group.Key, group.Value.Build(judgeable));
            }
            return collection;
        }
    }
}
