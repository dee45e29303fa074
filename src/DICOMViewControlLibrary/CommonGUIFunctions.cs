/*
 * Fills a "Send to" menu item from a server list and hides the item when the list is empty.
 */
using DICOMCommon;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace DICOMViewControlLibrary
{
    public class CommonGUIFunctions
    {
        public static void AddServersToContextMenu(System.Windows.Forms.ToolStripMenuItem parent, List<ServerInfo> servers, EventHandler onClick)
        {
            if (servers.Count == 0)
            {

                parent.Visible = false;
            }
            else
            {
                parent.Visible = true;
                parent.DropDownItems.Clear();
                if (servers.Count == 1)
                {
                    parent.Text = $"Send to {servers[0].TargetAE}";
                    parent.Tag = servers[0];
                    // Removing the handler before adding it keeps it attached only once, even when
                    // the menu is rebuilt many times; the chosen server is stored in Tag.
                    parent.Click -= onClick; parent.Click += onClick;

                }
                else
                {
                    // With several servers the parent only opens the submenu, so its own handler
                    // is removed. Each child item carries its server in Tag and raises onClick.
                    parent.Click -= onClick;
                    parent.Text = "Send to";
                    foreach (var server in servers)
                    {
                        System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem();
                        item.Text = server.TargetAE;
                        item.Tag = server;
                        item.Click += onClick;
                        parent.DropDownItems.Add(item);
                    }
                }
            }
        }
    }
}
