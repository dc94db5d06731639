namespace DorbeRio
{
    /// <summary>The line being added to a sale: quantity, size, notes and kind, as frmFiresSale sets and reads them.</summary>
    static class frmSize
    {
        public static string item_add;
        public static string item_siz;
        public static string item_nots;
        public static string item_noa;
    }
}
