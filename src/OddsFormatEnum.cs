public enum OddsFormatEnum { ft2w }
