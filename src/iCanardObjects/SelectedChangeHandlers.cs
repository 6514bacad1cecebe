namespace iCanardObjects
{

    /// <summary>
    /// Raised by a page after its own selection state has changed.
    /// </summary>
    public delegate void SelectionChangedHandler(iOnePage sender);


    /// <summary>
    /// triggered when the currently selected item has changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="selectedItem"></param>
    public delegate void SelectedItemChangedHandler(object sender, object selectedItem);


    /// <summary>
    /// triggered when the selected page has changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="selectedPage"></param>
    public delegate void SelectedSectionChangedHandler(object sender, iOneSection selectedPage);

    /// <summary>
    /// Raised with the newly selected word.
    /// </summary>
    public delegate void SelectedWordChangedHandler(object sender, iOneWord selectedWord);
}
