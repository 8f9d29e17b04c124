namespace SmartPropertyGridExtendedLib
    {
    public enum PropertyGridDisplayMode
        {
        /// <summary>
        /// Zero is reserved for the undefined state, so a default-initialised field is not mistaken
        /// for Normal.
        /// </summary>
        _undefined = 0,
        Normal,             //stand alone grid
        ShowAll,            //embedded in a bigger grid
        Editor                      //used only by a single ScrapEditor
        }

    public enum UndoRedoResult
        {
        Restored,
        PartiallyRestored,
        NotRestored,
        NoMoreContexts,
        Error
        }

    public enum UndoRedo
        {
        Undo,
        Redo
        }
    }
