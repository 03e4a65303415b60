/*
 * Maps a tile type to the type named by its full name plus ViewModel; the result is null when
 * Type.GetType cannot resolve that name.
 */
using System;

namespace QuaveRa.App.Member.Shared.Helpers.DashboardTiles
{
    public static class TileViewModelLocator
    {
        public static Type GetTileViewModelType(Type tileType)
        {
            var tileViewModelTypeName = tileType.FullName + "ViewModel";

            var type = Type.GetType(tileViewModelTypeName);

            return type;
        }
    }
}
