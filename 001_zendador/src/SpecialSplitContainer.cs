/*
 * A split container fills its parent control and splits it in half along the axis implied by an
 * anchor side. It returns the two panels to the caller, with the panel on the anchor side given to
 * p2. Moving the splitter makes the parent refresh its button, and hovering over that button tints
 * the container. Layout is saved as XML attributes that record each panel's child by window
 * handle. Loading runs in order: LoadXml reads the attributes, DoLinking attaches the objects
 * whose keys match, then SetParentEvents and ResetSizeRec restore the hover handlers and the
 * sizes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace zendador
{
    public class SpecialSplitContainer : SplitContainer
    {
        /// <summary>
        /// Assigned by the second constructor or by DoLinking. OnSplitterMoved, SetParentEvents and
        /// ResetSizeRec dereference it, so it must be set before any of them runs.
        /// </summary>
        public zendador_ctrl parent;

        /// <summary>
        /// Adds no hover handlers, because there is no parent yet; SetParentEvents adds them once
        /// DoLinking has set parent.
        /// </summary>
        public SpecialSplitContainer()
        {
            this.Dock = DockStyle.Fill;
            this.Visible = global.GetVisibility();
            global.backcolor_mgr.Add(COLOR_ID.PAGE, this);
            this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.SplitterMoved += new SplitterEventHandler(OnSplitterMoved);
        }

        public SpecialSplitContainer(zendador_ctrl parent, AnchorStyles anchor,
                                     out Panel p1, out Panel p2)
        {
            this.Dock = DockStyle.Fill;
            this.Visible = global.GetVisibility();
            this.parent = parent;
            global.backcolor_mgr.Add(COLOR_ID.PAGE, this);
            // The size is copied first because the splitter distances below are computed from
            // Width and Height.
            this.Size = parent.Size;
            this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // For Left with a width of 400, the split is vertical at 205, and p2 is Panel1, the
            // left panel, which is the wider one. For Right, the split is at 195, and p2 is
            // Panel2, the right panel. In each case p2 is the slightly larger panel on the anchor
            // side.
            switch (anchor)
            {
                case AnchorStyles.Left:
                    this.Orientation = Orientation.Vertical;
                    this.SplitterDistance = this.Width / 2 + 5;
                    p1 = this.Panel2;
                    p2 = this.Panel1;
                    break;
                case AnchorStyles.Top:
                    this.Orientation = Orientation.Horizontal;
                    this.SplitterDistance = this.Height / 2 + 5;
                    p1 = this.Panel2;
                    p2 = this.Panel1;
                    break;
                case AnchorStyles.Right:
                    this.Orientation = Orientation.Vertical;
                    this.SplitterDistance = this.Width / 2 - 5;
                    p1 = this.Panel1;
                    p2 = this.Panel2;
                    break;
                case AnchorStyles.Bottom:
                    this.Orientation = Orientation.Horizontal;
                    this.SplitterDistance = this.Height / 2 - 5;
                    p1 = this.Panel1;
                    p2 = this.Panel2;
                    break;
                // None or combined anchor flags leave both out panels null and keep the default
                // orientation.
                default:
                    p1 = null;
                    p2 = null;
                    break;
            }
            this.SplitterMoved += new SplitterEventHandler(OnSplitterMoved);
            parent.btnHorVer.MouseEnter += new EventHandler(OnEnter);
            parent.btnHorVer.MouseLeave += new EventHandler(OnLeave);
        }

        private void OnSplitterMoved(object sender, SplitterEventArgs e)
        {
            parent.UpdateHorVerButton();
        }

        private void OnEnter(object sender, EventArgs e)
        {
            this.BackColor = global.GetColor(COLOR_ID.SPLIT_HOVER);
        }

        private void OnLeave(object sender, EventArgs e)
        {
            this.BackColor = global.GetColor(COLOR_ID.PAGE);
        }

        IntPtr xml_pnl1_ctrl = IntPtr.Zero;
        IntPtr xml_pnl2_ctrl = IntPtr.Zero;
        IntPtr xml_parent_ctrl = IntPtr.Zero;

        System.Windows.Forms.Orientation xml_orientation;
        int iDistance;
        public void SaveXml(XmlDocument doc, XmlElement node)
        {
            // LoadXml treats any nonzero value as horizontal, so -1 and 1 both read back as
            // horizontal.
            node.SetAttribute("hor", Orientation == Orientation.Horizontal ? "-1" : "0");
            node.SetAttribute("distance", SplitterDistance.ToString());
            // Each panel must already hold at least one control. Reading Handle creates the
            // child's window handle if it does not exist yet.
            node.SetAttribute("pnl1_ctrl", Panel1.Controls[0].Handle.ToString());
            node.SetAttribute("pbl2_ctrl", Panel2.Controls[0].Handle.ToString());
        }

        public XmlLinkObj LoadXml(XmlDocument doc, XmlNode node)
        {
            IntPtr link = IntPtr.Zero;
            // On the parent element, "split" gives this container's own key and "handle" gives the
            // key of its parent control. A missing or unparsable value leaves the key at zero.
            foreach (XmlNode xn in node.ParentNode.Attributes)
            {
                if (xn.Name.CompareTo("split") == 0)
                {
                    int i;
                    if (Int32.TryParse(xn.Value, out i))
                    {
                        link = new IntPtr(i);
                    }
                }
                else
                {
                    int i;
                    if (xn.Name.CompareTo("handle") == 0 &&
                        Int32.TryParse(xn.Value, out i))
                        xml_parent_ctrl = new IntPtr(i);
                }
            }

            foreach (XmlNode xn in node.Attributes)
            {
                if (xn.Name.CompareTo("hor") == 0)
                {
                    int n1;
                    if (Int32.TryParse(xn.Value, out n1))
                    {
                        xml_orientation = n1 != 0 ? Orientation.Horizontal : Orientation.Vertical;
                    }
                }
                else if (xn.Name.CompareTo("distance") == 0)
                {
                    // If the value fails to parse, TryParse sets iDistance to 0.
                    int.TryParse(xn.Value, out iDistance);
                }
                else if (xn.Name.CompareTo("pnl1_ctrl") == 0)
                {
                    int n2;
                    if (Int32.TryParse(xn.Value, out n2))
                    {
                        xml_pnl1_ctrl = new IntPtr(n2);
                    }
                }
                else
                {
                    int n2;
                    if (xn.Name.CompareTo("pbl2_ctrl") == 0 && Int32.TryParse(xn.Value, out n2))
                        xml_pnl2_ctrl = new IntPtr(n2);
                }
            }
            // Pairs the key read from "split" with this container, for use in later linking.
            XmlLinkObj obj = new XmlLinkObj(link, this);
            return obj;
        }

        public void DoLinking(ArrayList linking)
        {
            foreach (XmlLinkObj item in linking)
            {
                // Each item is checked against all three saved keys. A key left at zero matches
                // any item whose handle is also zero.
                if ((IntPtr)(item.handle) == xml_pnl1_ctrl)
                    Panel1.Controls.Add((zendador_ctrl)item.Link());
                if ((IntPtr)(item.handle) == xml_pnl2_ctrl)
                    Panel2.Controls.Add((zendador_ctrl)item.Link());
                if ((IntPtr)(item.handle) == xml_parent_ctrl)
                    parent = (zendador_ctrl)item.Link();
            }
        }

        public void SetParentEvents()
        {
            parent.btnHorVer.MouseEnter += new EventHandler(OnEnter);
            parent.btnHorVer.MouseLeave += new EventHandler(OnLeave);
        }

        /// <summary>
        /// Size is set before SplitterDistance because the distance is bounded by the current size.
        /// Each child is then fitted to its panel and resized recursively.
        /// </summary>
        public void ResetSizeRec()
        {
            Size = parent.Size;
            Orientation = xml_orientation;
            SplitterDistance = iDistance;
            Panel1.Controls[0].Size = Panel1.Size;
            Panel2.Controls[0].Size = Panel2.Size;
            ((zendador_ctrl)Panel1.Controls[0]).ResetSizeRec();
            ((zendador_ctrl)Panel2.Controls[0]).ResetSizeRec();
        }
    }
}
