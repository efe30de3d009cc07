namespace PairTradeAnalyser.Support
{
    /// <summary>
    /// What a ProgressDialog shows besides its label: a sub-label, a Cancel button, and whether
    /// the bar runs without a known end. Every report sends 0 %, so the presets run indeterminate.
    /// </summary>
    public class ProgressDialogSettings
    {
        public static ProgressDialogSettings WithLabelOnly = new ProgressDialogSettings(false, false, true);
        public static ProgressDialogSettings WithSubLabel = new ProgressDialogSettings(true, false, true);
        public static ProgressDialogSettings WithSubLabelAndCancel = new ProgressDialogSettings(true, true, true);

        public bool ShowSubLabel { get; set; }
        public bool ShowCancelButton { get; set; }
        public bool ShowProgressBarIndeterminate { get; set; }

        public ProgressDialogSettings(bool showSubLabel, bool showCancelButton, bool showProgressBarIndeterminate)
        {
            ShowSubLabel = showSubLabel;
            ShowCancelButton = showCancelButton;
            ShowProgressBarIndeterminate = showProgressBarIndeterminate;
        }
    }
}
