/*
 * Plain record of one relocation entry: its index, its name and whether it is selected.
 */
namespace Renderer
{
    using System;

    public class RelocalisableItem
    {
        public bool IsSelected { get; set; }

        public int Index { get; set; }

        public string Name { get; set; }
    }
}
