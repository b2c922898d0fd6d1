using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanveLio.Euroglot.EuroglotGrid
{
    /// <summary>
    /// Context menu shared by the grids. SelectedGrid records which grid opened it, so item
    /// handlers know which grid to act on. It is null until it is set.
    /// </summary>
    internal class EuroglotGridMenu : ContextMenuStrip
	{
        private EuroglotGridBase selectedGrid;
        public EuroglotGridBase SelectedGrid { get { return selectedGrid; } set { selectedGrid = value; } }

        public EuroglotGridMenu()
		{
            this.selectedGrid = null;     
        }
        /// <summary>
        /// With a null parentItem the item is added at the top level; otherwise it goes into the
        /// parent's submenu. The new item is returned so it can become a parent itself.
        /// </summary>
        public ToolStripMenuItem AddMenuItem(string itemName, Image image, EventHandler itemEvent, ToolStripMenuItem parentItem)
        {
            var newItem = new ToolStripMenuItem(itemName, image);

            if (itemEvent != null)
            {
                newItem.Click +=itemEvent.Invoke;
            }

            if (parentItem == null)
            {
                this.Items.Add(newItem);
            }
            else
            {
                parentItem.DropDownItems.Add(newItem);
            }
            return newItem;
        }

        public void AddSeparator(ToolStripMenuItem parentItem)
        {
            var newSeparator = new ToolStripSeparator();

            if (parentItem == null)
            {
                this.Items.Add(newSeparator);
            }
            else
            {
                parentItem.DropDownItems.Add(newSeparator);
            }
        }
	}
}
