/*
 * Holds one selectable sector: its number, its name and an IsSelected flag.
 */
namespace PairTradeAnalyser.Models
{
    public class FilterSectorModel
    {
        public int Sno { get; set; }
        public string SectorName { get; set; }
        public bool IsSelected { get; set; }
    }
}
