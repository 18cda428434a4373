namespace plusBoxLib
{
    /// <summary>
    /// Položka dokladu zobrazená v seznamu příjmu; new itemInfo() je prázdný řádek bez id
    /// </summary>
    public struct itemInfo
    {
        public string id, nazev, popis, radekID, serial, znak;
        public bool read;
    }
}
