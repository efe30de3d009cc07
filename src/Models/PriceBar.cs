using System;
namespace PairTradeAnalyser.Models
{
    /// <summary>
    /// The Basic Data model for the Chart built in this example.
    /// </summary>
    public class PriceBar
    {
        public PriceBar()
        {
        }

        /// <summary>
        /// Sets every field at once; the parameterless constructor leaves numbers at zero and the
        /// date at DateTime.MinValue.
        /// </summary>
        public PriceBar(DateTime date, double open, double high, double low, double close, long volume)
        {
            this.DateTime = date;
            this.Open = open;
            this.High = high;
            this.Low = low;
            this.Close = close;
            this.Volume = volume;
        }
        /// <summary>
        /// Gets or sets DateTime.
        /// </summary>
        /// <value>
        /// The DateTime.
        /// </value>
        public DateTime DateTime { get; set; }

        /// <summary>
        /// Gets or sets Open Price.
        /// </summary>
        /// <value>
        /// The Open Price.
        /// </value>
        public double Open { get; set; }

        /// <summary>
        /// Gets or sets High Price.
        /// </summary>
        /// <value>
        /// The High Price.
        /// </value>
        public double High { get; set; }

        /// <summary>
        /// Gets or sets Low Price.
        /// </summary>
        /// <value>
        /// The Low Price.
        /// </value>
        public double Low { get; set; }

        /// <summary>
        /// Gets or sets Close Price.
        /// </summary>
        /// <value>
        /// The Close Price.
        /// </value>
        public double Close { get; set; }

        /// <summary>
        /// Gets or sets Volume.
        /// </summary>
        /// <value>
        /// The Volume.
        /// </value>
        public long Volume { get; set; }
    }
}
