/*
 * Hosts a document viewer and exposes its paginated document as a property, so callers can load
 * content for print preview.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace PairTradeAnalyser.Support
{
    public partial class PrintPreview : UserControl
    {
        public PrintPreview()
        {
            InitializeComponent();
        }
        public IDocumentPaginatorSource Document
        {
            get { return _viewer.Document; }
            set { _viewer.Document = value; }
        }
    }
}
