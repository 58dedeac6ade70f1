namespace MELDADEX.PlaceholderData { }
