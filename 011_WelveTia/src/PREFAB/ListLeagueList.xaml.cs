/*
 * Declares an empty ResourceDictionary subclass; all its behaviour comes from the base class.
 */
using System.Windows;

namespace PREFAB
{
    public class ListLeagueList : ResourceDictionary
    {
    }
}
