/*
 * Holds a reference's text tags. Add switches each tag to byEntity colouring, and LayerName
 * applies only to tags already added. GetTags returns a copy of the list, so callers cannot change
 * the stored list.
 */
using System.Collections.Generic;
using devDept.Eyeshot.Entities;

namespace PribeDex.Eyeshot.ViewPort
{
    public class PrefabTags
    {
        private readonly List<Text> tagList = new();

        public void Add(Text text)
        {
            text.ColorMethod = colorMethodType.byEntity;
            tagList.Add(text);
        }

        public string LayerName
        {
            set => tagList.ForEach(x => x.LayerName = value);
        }

        public List<Text> GetTags()
        {
            return new List<Text>(tagList);
        }
    }
}
