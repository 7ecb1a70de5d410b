// Stand-in for the JacksiroKe.MdiTabCtrl tab control, which no package registry serves: a tab strip
// that hosts each added form as a page. Only the members this project uses.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace JacksiroKe.MdiTabCtrl
{
    /// <summary>
    /// Hosts forms as tab pages; closing a page closes its form, and a closed form removes its page.
    /// </summary>
    public class TabControl : Control
    {
        private readonly System.Windows.Forms.TabControl tabs = new System.Windows.Forms.TabControl();
        private readonly ContextMenuStrip pageMenu = new ContextMenuStrip();

        public TabControl()
        {
            TabPages = new TabPageCollection(this);
            tabs.Dock = DockStyle.Fill;
            tabs.MouseUp += Tabs_MouseUp;
            tabs.MouseDoubleClick += (s, e) => CloseAt(e.Location);
            pageMenu.Items.Add("关闭", null, (s, e) => TabPages.SelectedPage?.Close());
            Controls.Add(tabs);
        }

        public ToolStripRenderer MenuRenderer { get; set; }

        public Image TabCloseButtonImage { get; set; }

        public Image TabCloseButtonImageDisabled { get; set; }

        public Image TabCloseButtonImageHot { get; set; }

        public TabPageCollection TabPages { get; }

        internal System.Windows.Forms.TabControl Tabs => tabs;

        private void Tabs_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                CloseAt(e.Location);
            }
            else if (e.Button == MouseButtons.Right)
            {
                pageMenu.Show(tabs, e.Location);
            }
        }

        private void CloseAt(Point location)
        {
            for (int i = 0; i < tabs.TabCount; i++)
            {
                if (tabs.GetTabRect(i).Contains(location))
                {
                    TabPages.PageOf(tabs.TabPages[i])?.Close();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// A page of the tab control holding one form.
    /// </summary>
    public class TabPage
    {
        private readonly TabControl owner;

        internal TabPage(TabControl owner, Form form)
        {
            this.owner = owner;
            Form = form;
            Page = new System.Windows.Forms.TabPage(form.Text);
        }

        public Form Form { get; }

        internal System.Windows.Forms.TabPage Page { get; }

        public void Select()
        {
            owner.Tabs.SelectedTab = Page;
            Form.Activate();
        }

        internal void Close()
        {
            Form.Close();
        }
    }

    public class TabPageCollection : IEnumerable<TabPage>
    {
        private readonly TabControl owner;
        private readonly List<TabPage> pages = new List<TabPage>();

        internal TabPageCollection(TabControl owner)
        {
            this.owner = owner;
        }

        public int Count => pages.Count;

        internal TabPage SelectedPage => PageOf(owner.Tabs.SelectedTab);

        internal TabPage PageOf(System.Windows.Forms.TabPage page) => pages.Find(p => p.Page == page);

        public TabPage Add(Form form)
        {
            TabPage page = new TabPage(owner, form);
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Location = Point.Empty;
            // Mono loops on a hosted form's window state when the form grows from zero size, so the
            // form follows the page's size only while the page has one (instead of docking).
            page.Page.Resize += (s, e) =>
            {
                if (page.Page.ClientSize.Width > 0 && page.Page.ClientSize.Height > 0)
                {
                    form.Size = page.Page.ClientSize;
                }
            };
            page.Page.Controls.Add(form);
            form.TextChanged += (s, e) => page.Page.Text = form.Text;
            form.FormClosed += (s, e) =>
            {
                pages.Remove(page);
                owner.Tabs.TabPages.Remove(page.Page);
                page.Page.Dispose();
            };
            pages.Add(page);
            owner.Tabs.TabPages.Add(page.Page);
            form.Show();
            page.Select();
            return page;
        }

        public IEnumerator<TabPage> GetEnumerator() => pages.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
