namespace PairTradeAnalyser.Views
{
    /// <summary>
    /// Name/value pair with no logic of its own; nothing in these views refers to it.
    /// </summary>
    public class ComboBoxPairs
    {
        public string Name { get; set; }

        public int Value { get; set; }
    }
}
