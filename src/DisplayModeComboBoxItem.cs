/*
 * Pairs a combo-box caption with the DocumentLoadType it selects, and reports each property
 * assignment through PropertyChanged.
 */
namespace Skim.Ssms.AddIn.ActiveFileExplorer
{
    using System.Windows.Forms;

    using Skim.Ssms.AddIn.ActiveFileExplorer.Loader;

    internal class DisplayModeComboBoxItem : System.ComponentModel.INotifyPropertyChanged
    {
        private string _DisplayText;
        public string DisplayText
        {
            get { return _DisplayText; }
            set
            {
                this._DisplayText = value;
                // Raised on every assignment, even when the new value equals the old one, and
                // already once per property while the constructor runs.
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("DisplayText"));
            }
        }

        private DocumentLoadType _DocumentLoadType;
        public DocumentLoadType DocumentLoadType
        {
            get { return _DocumentLoadType; }
            set
            {
                this._DocumentLoadType = value;
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("DocumentLoadType"));
            }
        }



        public DisplayModeComboBoxItem(string displayText, DocumentLoadType documentLoadType)
        {
            this.DisplayText = displayText;
            this.DocumentLoadType = documentLoadType;
        }


        /// <summary>
        /// Starting with an empty delegate means the setters can invoke the event without a null
        /// check, even before anyone subscribes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };
    }
}
