namespace MELDADEX.PlaceholderInfragistics { }
