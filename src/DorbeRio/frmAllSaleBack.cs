namespace DorbeRio
{
    /// <summary>The sale-return invoice to show; null when none is.</summary>
    static class frmAllSaleBack
    {
        public static string invoice_number_sender;
    }
}
