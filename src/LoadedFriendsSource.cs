public enum LoadedFriendsSource { FROM_SIDE_MENU }
