namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Name/value pair with no logic of its own: an item of the Options screen's combo boxes.
    /// </summary>
    public class ComboBoxPairs
    {
        public string Name { get; set; }

        public int Value { get; set; }
    }
}
