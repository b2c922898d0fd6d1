/*
 * Loads web search channels from a text file, writing a default file first when none exists, and
 * opens a channel's URL for a word through Process.Start. Toolbar buttons are tied to channels by
 * a name taken from configuration, while menu items are kept on their channel. LoadSettings marks
 * channels active and refreshes button choices, and UpdateButtons then shows each button only for
 * an active chosen channel. A click resolves the sender to a channel, takes its link for the
 * event's language and fills the <WORD> placeholder with the search word.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

namespace LanveLio.Euroglot
{
    public class SendToInternet
    {
        /// <summary>
        /// Relative path, so it is resolved against the process's current directory.
        /// </summary>
        const String fileName = "internet.txt";
        List<Channel> channels;
        List<Button> buttons;

        public SendToInternet()
        {
            channels = new List<Channel>();
            buttons = new List<Button>();
            // Channels load during construction, so a missing or unreadable file surfaces as
            // RegistrationUnavailableException from the constructor.
            Read();
        }

        public int Channels { get { return channels.Count;  } }
        public ArrayList ChannelNames
        {
            get
            {
                ArrayList cns = new ArrayList();
                foreach (Channel ch in channels)
                {
                    cns.Add(ch.link.Name);
                }
                return cns;
            }
        }

        public void AddButton(ToolStripButton button, int channelNr)
        {
            Button b = new Button();
            b.button = button;
            b.channelNr = channelNr;
            // channelNr indexes the configured choice list, not the channel list; when that list
            // is missing or too short, channelChoice stays null unless a later LoadSettings finds
            // an entry.
            ArrayList cc = Euroglot.Configuration.SendToInternetButtonChoices;

            if (cc != null && cc.Count > channelNr)
                b.channelChoice = cc[channelNr].ToString();
            buttons.Add(b);
        }

        public void RemoveButton(ToolStripButton button)
        {
            // Runs backwards so that removing an entry does not shift entries not yet visited;
            // every entry holding this button is removed.
            for (int bi = buttons.Count - 1; bi >= 0; bi--)
            {
                Button b = buttons[bi];
                if (b.button == button)
                {
                    buttons.Remove(b);
                }
            }
        }

        /// <summary>
        /// Each line gives a name, an image file name and then URLs holding a &lt;WORD&gt;
        /// placeholder; InternetLink builds one channel's link from a line.
        /// </summary>
        private static String[] defaultFile = 
            { 
              @"Google google.png http://www.google.nl/search?q=<WORD> http://www.google.com/search?q=<WORD> http://www.google.fr/search?q=<WORD> http://www.google.de/search?q=<WORD> http://www.google.es/search?q=<WORD> http://www.google.it/search?q=<WORD>",
              @"Wikipedia wikipedia.png http://nl.wikipedia.org/wiki/<WORD> http://en.wikipedia.org/wiki/<WORD> http://fr.wikipedia.org/wiki/<WORD> http://de.wikipedia.org/wiki/<WORD> http://es.wikipedia.org/wiki/<WORD> http://it.wikipedia.org/wiki/<WORD>",
              @"Bing none.png http://www.bing.com/search?q=<WORD>&setmkt=nl-NL http://www.bing.com/search?q=<WORD>&setmkt=en-US http://www.bing.com/search?q=<WORD>&setmkt=fr-FR http://www.bing.com/search?q=<WORD>&setmkt=de-DE http://www.bing.com/search?q=<WORD>&setmkt=es-ES http://www.bing.com/search?q=<WORD>&setmkt=it-IT" 
            };                

        public void Read()
        {
            // Clearing first lets Read be called again to reload without duplicating channels.
            channels.Clear();
            try
            {
                try
                {
                    String[] lines = File.ReadAllLines(fileName);
                    foreach (String l in lines)
                        AddLinkFromFile(l);
                }
                catch (FileNotFoundException)
                {
                    try
                    {
                        // A missing file is replaced by the defaults and then read through a fresh
                        // call, which has its own handlers.
                        WriteDefault();
                        Read();
                    }
                    catch (UnauthorizedAccessException)
                    {
                        Euroglot.ShowError(Euroglot.ProgramNameShort + " cannot create default " + fileName + " in the application directory. Please contact your system administrator.");
                        // A failure to write the defaults is rethrown as this type, which the
                        // outer catch clauses do not handle, so it leaves Read directly.
                        throw new LanveLio.Euroglot.Types.RegistrationUnavailableException();
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                Euroglot.ShowError(Euroglot.ProgramNameShort + " cannot access " + fileName + " in the application directory. Please contact your system administrator.");
                throw new LanveLio.Euroglot.Types.RegistrationUnavailableException();
            }
            catch (SecurityException)
            {
                Euroglot.ShowError(Euroglot.ProgramNameShort + " cannot access " + fileName + " in the application directory. Please contact your system administrator.");
                throw new LanveLio.Euroglot.Types.RegistrationUnavailableException();
            }
        }

        private void AddLinkFromFile(String line)
        {
            Channel chan = new Channel(line);
            channels.Add(chan);
        }

        private void WriteDefault()
        {
            File.WriteAllLines(fileName, defaultFile);
        }

        internal void sendToInternet_Click(Object sender, InternetEventArgs e)
        {
            String url = null;
            foreach (Button b in buttons)
            {
                if (sender == b.button)
                {
                    // A button maps to a channel by name; with duplicate names the last matching
                    // channel wins because url is overwritten.
                    String cns = b.channelChoice;
                    foreach (Channel ch in channels)
                    {
                        if (cns == ch.link.Name)
                            url = ch.link.Link(e.language);
                    }
                }
            }

            if (url == null)
            {
                foreach (Channel ch in channels)
                {
                    // A toolbar button that matched no link is no menu item, so nothing opens.
                    if (ch.menuItems.Contains(sender as ToolStripMenuItem))
                        url = ch.link.Link(e.language);
                }
            }
            
            if (url != null)
            {
                // The word is percent-escaped before substitution, e.g. "ice cream" becomes
                // ice%20cream; a null word gives an empty query.
                url = url.Replace("<WORD>", Uri.EscapeDataString(e.searchWord ?? String.Empty));
                Process.Start(url);
            }
        }

        internal String channelName(int i)
        {
            // The index follows the channels order; an index outside 0 to Channels - 1 throws.
            return channels[i].link.Name;
        }

        internal Image channelImage(int i)
        {
            return channels[i].link.Favicon;
        }

        internal void AddMenuItems(EuroglotGrid.EuroglotGridMenu gridMenu, ToolStripMenuItem parent, System.EventHandler formevent)
        {
            int i = 0;
            foreach (Channel ch in channels)
            {
                // The created item is recorded on its channel so that a click on it can be
                // resolved back to the channel's link.
                ch.menuItems.Add(gridMenu.AddMenuItem(channelName(i), channelImage(i), formevent, parent));                
                i++;
            }
        }

        internal void RemoveMenuItems(ToolStripMenuItem parent)
        {
            foreach (Channel ch in channels)
            {
                foreach (ToolStripMenuItem mi in ch.menuItems)
                {
                    // Only the first item under this parent is removed per channel; the break is
                    // needed because changing menuItems while enumerating it would throw.
                    if (mi.OwnerItem == parent)
                    {
                        ch.menuItems.Remove(mi);
                        break;
                    }
                }
            }
        }

        private class Channel
        {
            public InternetLink link;
            public List<ToolStripMenuItem> menuItems;
            public bool active;
            public Channel(String line)
            {
                // Channels start inactive; only LoadSettings with a configured list turns them on.
                active = false;
                link = new InternetLink(line);
                menuItems = new List<ToolStripMenuItem>();
            }
        }

        class Button
        {
            public ToolStripButton button;
            public int channelNr = -1;
            public String channelChoice;
        }

        internal void UpdateMenuItems()
        {
        }

        internal void LoadSettings()
        {
            ArrayList cns = Euroglot.Configuration.SendToInternetActiveChannels;
            if (cns != null)
            {
                foreach (Channel ch in channels)
                {
                    // Channels whose names are missing from the configured list become inactive;
                    // with no list at all, the active flags stay unchanged.
                    ch.active = cns.Contains(ch.link.Name);
                    foreach (ToolStripMenuItem mi in ch.menuItems)
                    {
                        ToolStripMenuItem parent = null;
                        if (mi.OwnerItem is ToolStripMenuItem)
                        {
                            parent = mi.OwnerItem as ToolStripMenuItem;
                            // Each item is taken out of its dropdown and appended again after its
                            // visibility is set, so it moves to the end of the parent's items.
                            parent.DropDownItems.Remove(mi);
                        }

                        mi.Visible = ch.active;
                        if (parent != null)
                            parent.DropDownItems.Add(mi);
                    }
                }
            }

            ArrayList cs = Euroglot.Configuration.SendToInternetButtonChoices;
            foreach (Button b in buttons)
            {
                // Choices are refreshed by the same index rule as AddButton; a list that is too
                // short keeps the old choice.
                if (cs != null && cs.Count > b.channelNr)
                    b.channelChoice = cs[b.channelNr].ToString();
            }
        }

        internal void UpdateButtons()
        {
            foreach (Button b in buttons )
            {
                // Each button is first reset to hidden and empty, so a choice that names no active
                // channel leaves it hidden.
                b.button.Visible = false;
                b.button.Image = null;
                b.button.Text = null;
                foreach (Channel ch in channels)
                {
                    if (b.channelChoice == ch.link.Name && ch.active)
                    {
                        b.button.Visible = true;
                        b.button.Image = ch.link.Favicon;
                        b.button.Text = ch.link.Name;                        
                        b.button.ToolTipText = Euroglot.Library.GetResource("verzendennaar") + " " + ch.link.Name;
                    }
                }
            }
        }

        internal void ChannelVisible(int index, bool visible)
        {
            // Does the same remove, set and re-append as LoadSettings, for one channel, without
            // changing its active flag.
            Channel ch = channels[index];
            foreach (ToolStripMenuItem mi in ch.menuItems)
            {
                ToolStripMenuItem parent = null;
                if (mi.OwnerItem is ToolStripMenuItem)
                {
                    parent = mi.OwnerItem as ToolStripMenuItem;
                    parent.DropDownItems.Remove(mi);
                }

                mi.Visible = visible;
                if (parent != null)
                    parent.DropDownItems.Add(mi);
            }
        }
    }
}
