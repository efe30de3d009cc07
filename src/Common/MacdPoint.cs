/*
 * Holds one MACD reading with its signal and divergence values.
 */
namespace PairTradeAnalyser.Common
{
	public struct MacdPoint
	{
		public double Macd;

		public double Signal;

		public double Divergence;
	}
}
