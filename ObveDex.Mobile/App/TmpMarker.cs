namespace ObveDex.Mobile.Common { internal static class TmpMarker { } }
