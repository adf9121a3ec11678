using System.Collections.Generic;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// Backs the model selection dialog: every model the handler factory knows, with the
    /// communication type that decides how it is connected.
    /// </summary>
    public class SelectInstrumentTypeViewModel
    {
        public class InstrumentTypeItem
        {
            public string InstrumentName { get; set; }
            public InstrumentHandlerFactory.CommunicationType CommunicationType { get; set; }
        }

        public List<InstrumentTypeItem> InstrumentTypeItems { get; private set; }

        public InstrumentTypeItem SelectedInstrumentType { get; set; }

        /// <summary>
        /// An SDK model reached over Bluetooth is connected through a chosen port, like the legacy
        /// models.
        /// </summary>
        public bool IsConnectViaBluetooth { get; set; }

        public SelectInstrumentTypeViewModel(string defaultInstrumentType)
        {
            InstrumentTypeItems = InstrumentHandlerFactory.InstrumentTypeDictionary
                .Select(x => new InstrumentTypeItem { InstrumentName = x.Key, CommunicationType = x.Value })
                .ToList();
            // The model saved from the last connection is preselected, else the first one.
            SelectedInstrumentType = InstrumentTypeItems.FirstOrDefault(x => x.InstrumentName == defaultInstrumentType) ?? InstrumentTypeItems.First();
        }
    }
}
