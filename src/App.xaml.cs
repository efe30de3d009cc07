/*
 * Registers a SciChart runtime license key when the WPF application object is constructed, before
 * any window or chart surface the application creates. The key is passed as an XML license
 * contract string.
 */
using System.Windows;
using Abt.Controls.SciChart.Visuals;


namespace PairTradeAnalyser
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    /// 
    public partial class App : System.Windows.Application
    {
        public App()
        { 
            SciChartSurface.SetRuntimeLicenseKey(@"<LicenseContract>
          <Customer>Example Customer</Customer>
          <OrderId>YOUR-ORDER-ID</OrderId>
          <LicenseCount>1</LicenseCount>
          <IsTrialLicense>false</IsTrialLicense>
          <SupportExpires>01/01/2000 00:00:00</SupportExpires>
          <ProductCode>SC-WPF-2D-PRO</ProductCode>
          <KeyCode>YOUR-SCICHART-KEY-CODE</KeyCode>
        </LicenseContract>
");
    }             

    }
}
