namespace MELDADEX.PlaceholderApp { }
