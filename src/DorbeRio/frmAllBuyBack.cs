namespace DorbeRio
{
    /// <summary>The purchase-return invoice to show; null when none is.</summary>
    static class frmAllBuyBack
    {
        public static string invoice_number_sender;
    }
}
