namespace iCanardObjects
{
    // identifies the content of the page
    public enum Lang
    {
        /// <summary>
        /// Values start at 2 to match language ids from the database; ids not listed fall back to
        /// English.
        /// </summary>
        English = 2,
        Français = 3,
        عربى = 4

    }

    
}
