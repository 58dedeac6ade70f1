namespace MELDADEX.PlaceholderPop { }
