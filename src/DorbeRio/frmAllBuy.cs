namespace DorbeRio
{
    /// <summary>The purchase invoice to show; null when none is.</summary>
    static class frmAllBuy
    {
        public static string invoice_number_sender;
    }
}
