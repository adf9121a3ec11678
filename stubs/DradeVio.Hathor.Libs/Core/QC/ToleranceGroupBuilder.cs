// Stand-in for the vendor framework's tolerance group builder (DradeVio.Hathor.Libs.Core.QC.ToleranceGroupBuilder).
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Hathor.Libs.Core.QC
{
    /// <summary>Collects the list items of one group, each with a tolerance builder of the kind the item needs.</summary>
    public class ToleranceGroupBuilder
    {
        private readonly List<KeyValuePair<IListItem, IToleranceBuilder>> _items = new List<KeyValuePair<IListItem, IToleranceBuilder>>();

        public IToleranceBuilder Add(IListItem item)
        {
            IToleranceBuilder builder = ListItemFactory.IsDistanceItem(item.Id)
                ? (IToleranceBuilder)new NormToleranceBuilder()
                : new UpperLowerToleranceBuilder();
            _items.Add(new KeyValuePair<IListItem, IToleranceBuilder>(item, builder));
            return builder;
        }

        public bool HasListItem(IListItem item)
        {
            return _items.Any(i => i.Key.Id == item.Id);
        }

        internal BankTolerance Build(bool isJudgeable)
        {
            var bank = new BankTolerance { IsJudgeable = isJudgeable };
            foreach (var item in _items)
            {
                bank.Tolerances[item.Key] = item.Value.Build();
            }
            return bank;
        }
    }
}
