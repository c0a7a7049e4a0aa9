/*
 * Draws one data set as a pie, horizontal bar or line chart on a WinForms control, or paints
 * nothing while a companion list control is shown in its place. Callers fill series through
 * AddWert and SetTitle, and both the paint handler and export callers go through Draw, which picks
 * one of the three *_Paint routines by type. The bar and line routines size axes with
 * GetAchsenInfo, draw them with DrawAchse (which records the zero position the bar routine reads
 * back), and end with the DrawTitleTexts legend. The attached button cycles chart types allowed by
 * iValidTypes and toggles the list, while a short timer delays repainting until resizing settles.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using pelsaria.DarkMode;
namespace zendador
{
   public class Diagramm : UserControl
   {
      public DIAGRAMM_TYPE     type           = DIAGRAMM_TYPE.KREISDIAGRAMM;
      /// <summary>
      /// Bit mask of allowed chart types; btnChangeType_Click tests each DIAGRAMM_TYPE value
      /// against it with &amp;, and a value of zero disables the button.
      /// </summary>
      private int              iValidTypes    = 7;
      private string           title          = "";            //titel des Diagrammes
      private string           sEinheitX      = "";            //einheit der X-Achse, bzw einheit im Kreisdiagramm
      private string           sEinheitY      = "";            //einheit der Y-Achse, also "Einheit der Liste"
      private bool             bShowPerCent   = true;          //soll in den Kreisdiagrammstucken in Prozent angegeben werden?
      private XPButton         btnChangeType;                  //angezeigter hilfsbutton um diagrammtyp zu waehlen
      private bool             bNoKommaY      = true;          //y-werte nicht mit komma anzeigen
      private string           sOutFmtX       = "";            //ausgabeformat fuer x-werte
      private string           sOutFmtY       = "";            //ausgabeformat fuer y-werte
      private bool             bRefresh       = true;          //refrsh moeglich
      private bool             bShowDots      = false;         //bei liniendiagramm punkte zeichnen
      /// <summary>
      /// Zero draws straight segments with DrawLines; any other value is passed to DrawCurve as the
      /// spline tension.
      /// </summary>
      private float            fTension       = 0f;            //liniendiagramm tension
      /// <summary>
      /// Running sums and bounds per axis, handed by reference to every new DiagrammElement so its
      /// constructor can update them; the paint routines read the bounds to scale the axes.
      /// </summary>
      private decimal          dSummeX        = 0.0M;
      private decimal          dMaxwertX      = 0.0M;
      private decimal          dMinwertX      = -1.0M;
      private decimal          dSummeY        = 0.0M;
      private decimal          dMaxwertY      = 0.0M;
      private decimal          dMinwertY      = -1.0M;
      /// <summary>
      /// One DiagrammElements per series index; AddWert pads it so the index passed in exists, and
      /// each entry counts its points in iElementAnz.
      /// </summary>
      private ArrayList        elemente       =  new ArrayList();
      /// <summary>
      /// In a line chart, bTextVer affects the axis whose labels run along the bottom: it gets no
      /// padding and DrawAchse prints point names of series 0 there. bTextHor only removes padding
      /// from the other axis.
      /// </summary>
      public  bool             bTextVer;
      public  bool             bTextHor;
      private const decimal    TEN            = 10.0M;
      private const int        iAbstand       = 10;
      private const float      fSpiegelung    = 50.0f;
      private const int        iRectSize      = 15;
      private Control          liste          = null;
      /// <summary>
      /// When false, Draw paints at once after a resize instead of deferring to
      /// timerRepaintAfterResize.
      /// </summary>
      private bool             bRefreshTimerActivated = true;
      /// <summary>
      /// Together with bResized this drives the resize debounce in Draw: a resize sets bResized,
      /// and while bRepaintNeeded is false each screen paint restarts the 50 ms timer instead of
      /// drawing.
      /// </summary>
      public  bool             bRepaintNeeded = true;
      public  bool             bResized       = false;
      /// <summary>
      /// Pixels an axis extends beyond the plot rectangle; the top margin of the bar and line
      /// layouts reserves this space.
      /// </summary>
      private const int        iAchsenauslauf = 26;
      private const int        iTextAbstand   =  2;
      private const int        iLeftTextAbstand = 5;
      private const int        iWerteabstand  = 5;
      private const int        iMaxWertWidth  = 75;
      public  bool             bListeVisible  = true;
      private Font             fontWerteKoord;
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Static pens are chosen once when the class is initialised, so a later dark-mode switch
      /// does not change them.
      /// </summary>
      private static System.Drawing.Pen blackpen = DarkMode.IsDarkModeAktiv ? new Pen(Color.White) : new Pen(Color.Black);
      private static System.Drawing.Pen blackpen100_1 = DarkMode.IsDarkModeAktiv ? new Pen(Color.FromArgb(100, Color.White)) : new Pen(Color.FromArgb(100, Color.Black));
      private static System.Drawing.Pen blackpen100_3 = DarkMode.IsDarkModeAktiv ? new Pen(Color.FromArgb(100, Color.White), 3) : new Pen(Color.FromArgb(100, Color.Black), 3);
      private static Pen pen_dots = new Pen(Color.FromArgb(150, Color.Green));
      private System.Windows.Forms.Timer timerRepaintAfterResize;

      public Diagramm(XPButton btnChangeType)
      {
         // The button is supplied by the caller and only wired here; each click cycles the chart
         // type or toggles the list.
         this.btnChangeType = btnChangeType;
         this.btnChangeType.Click += new System.EventHandler(btnChangeType_Click);
	      InitializeComponent();
         // Smaller 7-point font in the control's family for axis tick labels; its height also sets
         // the minimum vertical tick spacing in the line chart.
         fontWerteKoord = global.RealFont(new Font(Font.FontFamily, 7.0f));
         global.backcolor_mgr.Add(COLOR_ID.CONTROL,this);
         // Double buffering reduces flicker from the many translucent overlay fills drawn on every
         // paint.
         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      }
      //*************************************************************
      protected override void Dispose(bool disposing)
      {
         if(disposing && components != null)
            components.Dispose();
         base.Dispose(disposing);
      }
      //*************************************************************
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.timerRepaintAfterResize = new System.Windows.Forms.Timer(this.components);
         this.SuspendLayout();
         // 
         // timerRepaintAfterResize
         // 
         this.timerRepaintAfterResize.Interval = 50;
         this.timerRepaintAfterResize.Tick += new System.EventHandler(this.timerRepaintAfterResize_Tick);
         // 
         // Diagramm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.SystemColors.Control;
         this.Font = global.RealFont(new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
         this.Margin = new System.Windows.Forms.Padding(4);
         this.Name = "Diagramm";
         this.Size = new System.Drawing.Size(346, 241);
         this.MouseLeave += new System.EventHandler(this.Diagramm_MouseLeave);
         this.Paint += new System.Windows.Forms.PaintEventHandler(this.Diagramm_Paint);
         this.BackColorChanged += new System.EventHandler(this.Diagramm_BackColorChanged);
         this.SizeChanged += new System.EventHandler(this.Kreisdiagramm_SizeChanged);
         this.MouseEnter += new System.EventHandler(this.Diagramm_MouseEnter);
         this.ResumeLayout(false);
      }
      //*************************************************************
      public void SetValidTypes(int iValidTypes)
      {
         // Assigns and tests in one expression: an empty mask disables the type button.
         btnChangeType.Enabled = (this.iValidTypes = iValidTypes) != 0; 
      }
      //*************************************************************
      public void SetRefresh(bool bRefresh)
      {
      	// Turning refresh on repaints immediately; while it is off Draw returns without painting.
      	if((this.bRefresh = bRefresh) == true)
            Refresh();
      }
      //*************************************************************
      public void ClearWerte()
      {
         // Only the series are removed; the sum and bound fields keep their values.
         elemente.Clear();
      }
      //*************************************************************
      public void AddWert(int iNr,decimal wert_x, decimal wert_y, string bezeichnung,Color farbe)
      {
         // x and y are swapped on entry, so the caller's wert_y lands in the element's wert_x,
         // which the bar lengths, pie labels and the line chart's vertical axis read.
         decimal d = wert_x; wert_x = wert_y; wert_y = d;
         // Pads with empty series so index iNr exists; adding to series 2 of an empty list creates
         // entries 0, 1 and 2.
         while(elemente.Count <= iNr)
         {
            elemente.Add(new DiagrammElements());
         }
         // The constructor receives the collection and all six statistics by reference; the new
         // object is not kept here, and the series' point count is raised afterwards.
         new DiagrammElement(iNr,ref elemente,ref dSummeX,ref dMaxwertX,ref dMinwertX,ref dSummeY,ref dMaxwertY,ref dMinwertY,wert_x,wert_y,bezeichnung,farbe);
         (elemente[iNr] as DiagrammElements).iElementAnz++;
         if(bRefresh == true)
         	Refresh();
      }
      //*************************************************************
      public void SetTitle(string title)
      {
      	this.title = title;
         if(bRefresh)
         	Refresh();
      }
      //*************************************************************
      public void SetEinheiten(string sEinheitX, bool  bLeerzeichenX,
                               string sEinheitY, bool bLeerzeichenY )
      {
         this.sEinheitX = (bLeerzeichenX ? " " : string.Empty) + sEinheitX;
         this.sEinheitY = (bLeerzeichenY ? " " : string.Empty) + sEinheitY;
         if(bRefresh)
         	Refresh();
      }
      //*************************************************************
      public void SetShowPerCent(bool bShowPerCent)
      {
         this.bShowPerCent = bShowPerCent;
       	if(bRefresh)
         	Refresh();
      }
      //*************************************************************
      private DiagrammElement GetElement(int iNr,int i)
      {
      	// Returns null instead of throwing when either the series or the point index does not
      	// exist.
      	if(elemente.Count <= iNr)
            return null;
         if((elemente[iNr] as DiagrammElements).list.Count <= i)
            return null;
         return (DiagrammElement)(elemente[iNr] as DiagrammElements).list[i];
      }
      //*************************************************************
      public void ActivateRefreshTimer(bool bActivate)
      {
      	bRefreshTimerActivated = bActivate;
      }
      //*************************************************************
      public void ForcedRefresh()
      {
         // Clears the debounce state so the next Draw paints even while a resize is pending.
         bRepaintNeeded = true;
         Refresh();
      }
      //*************************************************************
      private void Diagramm_Paint(object sender, PaintEventArgs e)
      {
		   // Paints at the control's own size; Draw can also be called with another Graphics and
		   // size for export.
		   Draw(e.Graphics, Size, false);
      }
      //*************************************************************
      public void Draw(Graphics gra, Size destSize, bool bPDF)
      {
      	// Nothing is drawn while refresh is off, while the list is meant to be shown, or with no
      	// series; bListeVisible starts true, so the first button click is what makes a chart
      	// appear.
      	if(!bRefresh)
            return;
         if(bListeVisible)
         	return;
         if(elemente.Count == 0)
            return;
         // Debounce applies to screen paints only: after a size change each paint restarts the
         // timer and skips drawing until it fires, while export calls bypass it.
         if(!bPDF)
         {
      		if(bRepaintNeeded == false && bResized == true)
      		{
         		timerRepaintAfterResize.Stop();
         		if(bRefreshTimerActivated)
         		{
            		timerRepaintAfterResize.Start();
            		return;
            	}
      			// With the timer disabled the resize counts as finished and painting goes ahead.
      			bResized = false;
      			bRepaintNeeded = true;
      		}
         	bRepaintNeeded = false;
      	}
         Graphics g = gra;
		   // The caller's smoothing mode is restored at the end, leaving a shared Graphics as it
		   // was.
		   SmoothingMode sm = g.SmoothingMode;
		   g.SmoothingMode = SmoothingMode.AntiAlias;
         switch(type)
         {
         	case DIAGRAMM_TYPE.KREISDIAGRAMM:
         		Kreisdiagramm_Paint(g,destSize,bPDF);
         		break;
         	case DIAGRAMM_TYPE.BALKENDIAGRAMM:
         		Balkendiagramm_Paint(g,destSize,bPDF);
         		break;
         	case DIAGRAMM_TYPE.LINIENDIAGRAMM:
         		Liniendiagramm_Paint(g,destSize,bPDF);
         		break;
         }
		   g.SmoothingMode = sm;
      }
      //*************************************************************
      private void DrawAchse(Rectangle koordRect,bool bHor,Graphics g,bool bPDF)
      {
         DrawAchse(null,koordRect,bHor,string.Empty,g,bPDF);
      }
      //*************************************************************
      private void DrawAchse(Achseninfo ai,Rectangle koordRect,
                             bool bHor,string sWerteFormat,
                             Graphics g,bool bPDF)
      {
         // Finds the screen coordinate of value zero: interpolated inside the rectangle when the
         // range spans zero, at the top or right edge when it ends at or below zero, else at the
         // bottom or left edge. Example: first -10, last 30, range 40, Bottom 300, Height 200
         // gives 300 - 10/40*200 = 250.
         float nullpunkt;
         if(ai != null)
         {
            if(ai.first < 0.0M)
            {
               if(ai.last > 0.0M)
            	{
            		if(bHor)
            		   nullpunkt = koordRect.Bottom - (float)((0.0M - ai.first)/ai.range) * koordRect.Height;
            		else
            		   nullpunkt = koordRect.Left + (float)((0.0M - ai.first)/ai.range) * koordRect.Width;
            	}
            	else
            	   nullpunkt = bHor ? koordRect.Top : koordRect.Right;
            }
            else
               nullpunkt = bHor ? koordRect.Bottom : koordRect.Left;
         }
         else
            nullpunkt = bHor ? koordRect.Bottom : koordRect.Left;
         // Rounded and stored on the axis info; Balkendiagramm_Paint reads zeroX as the start of
         // each bar.
         if(ai != null)
         {
            if(bHor)
               ai.zeroY = nullpunkt = (int)(nullpunkt + 0.5f);
            else            
               ai.zeroX = nullpunkt = (int)(nullpunkt + 0.5f);
         }
         // bHor draws a horizontal line at height nullpunkt; otherwise a vertical line at x
         // nullpunkt.
         if(bHor)//horizontale achse
      	{
         	float cx = (float)koordRect.Right + iAchsenauslauf + 1;
        		g.DrawLine(blackpen,koordRect.Left,nullpunkt,cx-1,nullpunkt);
            if(!bPDF && !global.grundeinstellungen.bPerformanceMode)
            {
        		   g.DrawLine(blackpen100_3,koordRect.Left,nullpunkt,cx-1,nullpunkt);
               // Fade-out tip: 12 strokes in the background colour with alpha 10 up to 120, each
               // starting 2 px further out, pile up so the end of the overrun blends into the
               // background.
               float x= koordRect.Right + 1;
               for(int i = 1; i < 13;i++)
               {
                  g.DrawLine(new Pen(Color.FromArgb(i*iAbstand,BackColor),3),
                             x,nullpunkt,cx,nullpunkt);
                  x+=2;
               }
            }
         } 
         else//vertikale achse
      	{
         	// Same overrun and fade as above, running upward past the rectangle's top.
         	float cy = (float)koordRect.Top - iAchsenauslauf- 1;
        		g.DrawLine(blackpen,nullpunkt,cy+1,nullpunkt,koordRect.Bottom);
            if(!bPDF && !global.grundeinstellungen.bPerformanceMode)
            {
        		   g.DrawLine(blackpen100_3,nullpunkt,cy+1,nullpunkt,koordRect.Bottom);
               float y= (float)koordRect.Top - 1;
               for(int i = 1; i < 13;i++)
               {
                  g.DrawLine(new Pen(Color.FromArgb(i*iAbstand,BackColor),3),
                             nullpunkt,y,nullpunkt,cy);
                  y-=2;
               }
            }
         }
         // Without axis info only the bare line is drawn, as for the bar chart's baseline.
         if(ai == null)
            return;
         decimal d = ai.first;
         if(bHor)//horizontale achse
      	{
       		// Tick labels sit left of the rectangle, right-aligned at iWerteabstand, each with a
       		// faint grid line across the plot; y rises by abstand per step from the bottom edge.
       		float y = koordRect.Bottom;
       		while(d <= ai.last)
       		{
               string sColStr = string.Empty;
               // The passed format is used only when sOutFmtY is non-empty; otherwise values show
               // with grouping and two decimals.
               sColStr = sOutFmtY.Length > 0 ? d.ToString(sWerteFormat):d.ToString("###,###,##0.00");
       			SizeF size1 = g.MeasureString(sColStr,fontWerteKoord);
               g.DrawString(sColStr,fontWerteKoord,blackpen.Brush,
                            (float)(koordRect.Left - iWerteabstand - size1.Width),
                            y - size1.Height/2);
       			g.DrawLine(bPDF ? blackpen : blackpen100_1,
                         (float)(koordRect.Left - iWerteabstand + 1),y,koordRect.Right,y);
       			// A zero step would never advance d, so the loop stops after the first label.
       			if(ai.schritt == 0.0M)
       				break;
       			d += ai.schritt;
       			y -= ai.abstand;
       		}
      	}
         else //vertikale achse
      	{
       		// Labels along the bottom alternate between two rows (bArrowT flips each step,
       		// starting on the lower row) so neighbours do not overlap; each grid line stops just
       		// above its own label.
       		float x = koordRect.Left;
       		float iArrowHoehe = (float)koordRect.Bottom + iTextAbstand;
       		float iArrowHoeheAbsetzen = (float)koordRect.Bottom + iTextAbstand + fontWerteKoord.Height + iTextAbstand;
         	bool bArrowT = false;
       		while(d <= ai.last)
       		{
               string sColStr = string.Empty;
               if(bTextVer && type == DIAGRAMM_TYPE.LINIENDIAGRAMM)
               {
                  // d is truncated to a point index into series 0; an index with no point leaves
                  // the label empty.
                  DiagrammElement dia = GetElement(0,(int)d);
                  if(dia != null) 
                     sColStr = dia.bezeichnung;
               }
               else
                  sColStr = sOutFmtY.Length > 0 ? d.ToString(sWerteFormat):d.ToString("###,###,##0.00");
       			SizeF size1 = g.MeasureString(sColStr,fontWerteKoord);
               g.DrawString(sColStr,fontWerteKoord,blackpen.Brush,
                         x - size1.Width/2,bArrowT ? iArrowHoehe : iArrowHoeheAbsetzen);
       			g.DrawLine(bPDF ? blackpen : blackpen100_1,x,(float)koordRect.Top,
                         x,(bArrowT ? iArrowHoehe : iArrowHoeheAbsetzen) - iTextAbstand);
       			if(ai.schritt == 0.0M)
       				break;
       			d += ai.schritt;
         		x += ai.abstand;
         		bArrowT = !bArrowT;        			
       		}
      	}
      }
      //*************************************************************
      private Achseninfo GetAchsenInfo(decimal min,decimal max,int iBereich,int iMindestabstand,bool bGanzzahl,bool bX)
      {
      	// Number of ticks that fit at the minimum spacing; fewer than one returns null, and
      	// callers then skip the chart.
      	int schritte = iBereich / iMindestabstand;
      	if(schritte <= 0)
      		return null;
      	Achseninfo achsenInfo = new Achseninfo();
      	achsenInfo.range = max - min;
      	// The raw step is normalised to at least 1 and below 10 while iLoops records the power of
      	// ten. Example: range 84 over 5 steps gives 16.8, divided down to 0.168 (iLoops 2), then
      	// multiplied back to 1.68 (iLoops 1).
      	achsenInfo.schritt = achsenInfo.range / (decimal)schritte;
      	int iLoops = 0;                           
      	while((int)achsenInfo.schritt != 0)
      	{
      		achsenInfo.schritt /= TEN;
      		iLoops++;
      	}
      	// Skipped for a zero range, where multiplying would never leave zero.
      	if(achsenInfo.schritt != 0.0M)
      	{
      		while((int)achsenInfo.schritt == 0)
      		{
      			achsenInfo.schritt *= TEN;
      			iLoops--;
      		}
      	}
      	// Line-chart axes that show names use the exact bounds; all others get 10% of the range as
      	// padding on each side.
      	if(type == DIAGRAMM_TYPE.LINIENDIAGRAMM && ((bX && bTextHor) || (!bX && bTextVer)))
      	{
      		achsenInfo.first = min;
      		achsenInfo.last = max;
      	}
      	else
      	{
      		achsenInfo.first = min - achsenInfo.range / TEN;
      		achsenInfo.last = max + achsenInfo.range / TEN;
      	}
      	// The axis starts at zero when all values are positive and max is at least twice min, and
      	// ends at zero in the mirrored negative case. Example: min 3, max 87 pads to -5.4..95.4,
      	// then first becomes 0.
      	if(min > 0.0M)
      	{
      		if(max / min >= 2.0M)
      			achsenInfo.first = 0.0M;
      	}
      	else if(max < 0.0M)
      	{
      		if(min / max >= 2.0M)
      			achsenInfo.last = 0.0M;
      	}
      	// d becomes ten to the power of the absolute value of iLoops; at most one of the two loops
      	// runs.
      	decimal d = 1.0M;
      	int i;
      	for(i = 0;i < iLoops;i++)
      		d *= TEN;
      	for(;i > iLoops;i--)
      		d *= TEN;
      	// Bounds are scaled into the normalised unit, floored and ceiled to whole units there, and
      	// scaled back so ticks fall on round values. Continuing the example: 0..9.54 with step
      	// 1.68 becomes 0..10 step 1, then 0..100 step 10.
      	if(iLoops > 0)
      	{
      		achsenInfo.first /= d;
      		achsenInfo.last /= d;
      	}
      	else if(iLoops != 0)
      	{
      		achsenInfo.first *= d;
      		achsenInfo.last *= d;
      	}
      	achsenInfo.schritt = Math.Floor(achsenInfo.schritt);
      	achsenInfo.first = Math.Floor(achsenInfo.first);
      	achsenInfo.last = Math.Ceiling(achsenInfo.last);
      	if(iLoops > 0)
      	{
      		achsenInfo.first *= d;
      		achsenInfo.last *= d;
      		achsenInfo.schritt *= d;
      	}
      	else if(iLoops != 0)
      	{
      		achsenInfo.first /= d;
      		achsenInfo.last /= d;
      		achsenInfo.schritt /= d;
      	}
      	// For integer axes the step is rounded up to a whole number, which matters when it came
      	// out below 1.
      	if(bGanzzahl)
      	{
      		achsenInfo.schritt = Math.Ceiling(achsenInfo.schritt);
      		achsenInfo.first = Math.Floor(achsenInfo.first);
      	}
      	// Counts whole steps from first until last is reached and moves last onto that tick; in
      	// the example 10 steps of 10 end at 100, and 200 px give abstand 20. With a zero step the
      	// count stays 0.
      	achsenInfo.schritte = 0;
      	d = achsenInfo.first;
      	if(achsenInfo.schritt != 0.0M)
      	{
      		while(d < achsenInfo.last)
      		{
      			d += achsenInfo.schritt;
      			achsenInfo.schritte++;
      		}
      	}
      	achsenInfo.last = d;
      	achsenInfo.range = achsenInfo.last - achsenInfo.first;
      	achsenInfo.abstand = (float)iBereich/(float)achsenInfo.schritte;
      	return achsenInfo;
      }
      //*************************************************************
      private void DrawKoordLine(Achseninfo aiX,Achseninfo aiY,decimal[] werteX, decimal[]werteY,
                                 Rectangle koordRect,Graphics g,Color lineColor,
                                 bool bShowDots,bool bPDF)
      {          
   		// As the caller passes them, aiX is the vertical axis and aiY the horizontal one; werteY
   		// gives horizontal positions and werteX vertical. Pairs are sorted by werteY in place,
   		// swapping both arrays together, so the line runs left to right.
   		for(int j = 0;j < werteX.Length;j++)
   		{
   			for(int k = j+1;k < werteX.Length;k++)
   			{
   				if(werteY[k] >= werteY[j])
   					continue;
   				decimal f = werteY[k];
   				werteY[k] = werteY[j];
   				werteY[j] = f;
   				f = werteX[k];
   				werteX[k] = werteX[j];
   				werteX[j] = f;
   			}
   		}
   		PointF[] punkte = new PointF[werteX.Length];              
   		// The vertical fraction is inverted because screen y grows downward, so aiX.first lands on
   		// the bottom edge. Example: width 300, horizontal axis 0..100, value 25 maps to Left + 75.
   		// Points are only computed when both spans are non-zero.
   		for(int j = 0;j<punkte.Length;j++)
   		{
   			if(aiY.last - aiY.first != 0.0M && aiX.last - aiX.first != 0.0M)
   				punkte[j] = new PointF((float)((werteY[j] - aiY.first)/(aiY.last - aiY.first) * (decimal)koordRect.Width  + koordRect.Left),
                                     (float)((1.0M - ((werteX[j] - aiX.first)/(aiX.last - aiX.first))) * (decimal)koordRect.Height  + koordRect.Top));
   		}
         // Dot markers are 7 px squares centred on each point.
         if(bShowDots)
      	{
      		for(int j = 0;j< punkte.Length;j++)
      			g.DrawRectangle(pen_dots,punkte[j].X-3,punkte[j].Y-3,7,7);
      	}
   		// Both branches need at least two points; export and performance mode use a 1 px pen, the
   		// screen a 3 px pen.
   		if(fTension != 0.0f)
   		{
      		if(bPDF || global.grundeinstellungen.bPerformanceMode)
      		{
         		if(punkte.Length > 1)
            		g.DrawCurve(new Pen(lineColor),punkte,fTension);
      		}
   			else if(punkte.Length > 1)
   				g.DrawCurve(new Pen(lineColor,3),punkte,fTension);
   		}
   		else
   		{
      		if(bPDF || global.grundeinstellungen.bPerformanceMode)
         	{
      			if(punkte.Length > 1)
      				g.DrawLines(new Pen(lineColor),punkte);
      		}
   			else if(punkte.Length > 1)
   				g.DrawLines(new Pen(lineColor,3),punkte);
   		}      
      }
      //******************************************************************
      private void Liniendiagramm_Paint(Graphics g,Size destSize,bool bPDF)
      {
         // Plot area: the left margin holds value labels up to iMaxWertWidth wide, the top leaves
         // room for the axis overrun, and the bottom reserves two font heights for the alternating
         // label rows.
         Rectangle koordRect = new Rectangle(
                                       iMaxWertWidth+iAbstand,iAbstand+iAchsenauslauf,
                                       destSize.Width-2*iAbstand-iAchsenauslauf-iMaxWertWidth,
                                       destSize.Height-2*iAbstand-iAchsenauslauf-global.RealFont(Font).Height*2-iWerteabstand-1);
         // The vertical axis takes the X-named bounds and the horizontal the Y-named ones,
         // matching the swap in AddWert; vertical ticks stay at least a label height plus iAbstand
         // apart, horizontal ones at least iMaxWertWidth.
         Achseninfo aiY = GetAchsenInfo(dMinwertX,dMaxwertX,koordRect.Height,fontWerteKoord.Height + iAbstand,false,true);
         Achseninfo aiX = GetAchsenInfo(dMinwertY,dMaxwertY,koordRect.Width, iMaxWertWidth,bNoKommaY,false);
         if(aiY == null || aiX == null)
         	return;
   		// Axes and grid are drawn first so the data lines appear on top of them.
   		DrawAchse(aiY,koordRect,true,sOutFmtY,g,bPDF);
         DrawAchse(aiX,koordRect,false,sOutFmtX,g,bPDF);
         // Each series with points becomes one line in colour DIAGRAMMFARBEN plus the series
         // index; empty series are skipped.
         for(int i = 0;i < elemente.Count;i++)
         {
            int iHowMuch  = (elemente[i] as DiagrammElements).iElementAnz;
            if(iHowMuch <= 0)
            	continue;
            // Values are copied into fresh arrays because DrawKoordLine sorts them in place.
            decimal[] punkteX = new decimal[iHowMuch];
            decimal[] punkteY = new decimal[iHowMuch];
            for(int j = 0;j< punkteX.Length;j++)
            {
               DiagrammElement elem = GetElement(i,j);
               punkteX[j] = elem.wert_x;
               punkteY[j] = elem.wert_y;
            }
            DrawKoordLine(aiY,aiX,punkteX,punkteY,koordRect,g,
                          global.GetColor((COLOR_ID)((int)COLOR_ID.DIAGRAMMFARBEN+i)),bShowDots,bPDF);         
         }
         DrawTitleTexts(koordRect,g,bPDF);
      }
      //******************************************************************
      private void DrawTitleTexts(Rectangle balkenRect,Graphics g,bool bPDF)
      {
         // Measures each series' legend text, rounding sizes up with +0.9; series without text
         // keep height 0 but still take a row.
         int iMaxHeight = 0;
   		int iMaxWidth = 0;
   		int[] heights = new int[elemente.Count];
   		for(int i = 0;i < elemente.Count;i++)
   		{
   			if((elemente[i] as DiagrammElements).sElementsText.Length <= 0)
   				continue;
   			SizeF sz = g.MeasureString((elemente[i] as DiagrammElements).sElementsText,global.RealFont(Font));
   			if((heights[i] = (int)(sz.Height+0.9f)) > iMaxHeight)
   				iMaxHeight = (int)(sz.Height+0.9f);
   			if((int)(sz.Width+0.9f) > iMaxWidth)
   				iMaxWidth = (int)(sz.Width+0.9f);
   		}
         // No legend text at all means no legend.
         if(iMaxHeight <= 0 || iMaxWidth <= 0)
            return;
		 	// Row height is the tallest text, but at least iAbstand.
		 	int y_erg = iMaxHeight < iAbstand ? iAbstand : iMaxHeight;
		  	// pt is the text origin, right-aligned in the plot's top-right corner, and pt3 the
		  	// colour square left of it; if the square would start left of the control the legend
		  	// is dropped.
		  	Point pt = new Point(balkenRect.Right - iMaxWidth - (int)(0.3*iAbstand),balkenRect.Y + (int)(iAbstand*0.2));
		  	Point pt3 = new Point(pt.X - (int)(0.3*iAbstand)-iAbstand,pt.Y);
		 	if(pt3.X < 0)
		 		return;
   		// Backdrop sized for every series row: one translucent white rectangle for export and
   		// performance mode, otherwise 10 nested alpha-30 rectangles in the background colour, each
   		// 1 px smaller per side, so opacity builds toward the middle and the edge looks soft.
   		if(bPDF || global.grundeinstellungen.bPerformanceMode)
   			g.FillRectangle(new Pen(Color.FromArgb(150,Color.White)).Brush,
   			                (int)(pt3.X-0.3*iAbstand),pt3.Y-(int)(iAbstand*0.2),
                           balkenRect.Right - (int)(pt3.X - 0.3*iAbstand),
                           (heights.Length * y_erg + (int)(iAbstand*0.2)));
   		else
   		{
   		   int x = pt3.X-(int)(0.3*iAbstand)-iAbstand;
   		   int y = pt3.Y -(int)(iAbstand*0.2) - iAbstand;
   		   int w = balkenRect.Right -(int)(pt3.X-0.3*iAbstand) + 2*iAbstand;
   		   int h = heights.Length * y_erg + (int)(iAbstand*0.2) + 2* iAbstand;
   			for(int i = 0;i < iAbstand;i++)
   			{
   			   g.FillRectangle(new Pen(Color.FromArgb(30, BackColor)).Brush,
   			   x,y,w,h);
   			   x++;y++;w-=2;h-=2;
   		   }
      	}
		 	// Each row holds a square in the series colour and the text, bottom-aligned in the row
		 	// by subtracting its measured height from y_erg.
		 	for(int i = 0;i < elemente.Count;i++)
		 	{
		      g.FillRectangle(new Pen(Color.FromArgb(175,
		                      global.GetColor((COLOR_ID)((int)COLOR_ID.DIAGRAMMFARBEN+i)))).Brush,pt3.X,pt3.Y,iAbstand,iAbstand);
			   g.DrawString((elemente[i] as DiagrammElements).sElementsText,global.RealFont(Font),
			                           new Pen(Color.Black).Brush,
			                           pt.X,pt.Y + y_erg - iTextAbstand - 1 - heights[i]);
		      pt3.Y += y_erg;
		      pt.Y += y_erg;
		   }
      }
      //******************************************************************
      public void SetTitle(int iNr,string title)
      {      	
      	// Sets one series' legend text; an unknown index is ignored and no repaint is triggered.
      	if(elemente.Count <= iNr)
            return;
	      (elemente[iNr] as DiagrammElements).sElementsText = title;
      }
      //******************************************************************
      private void Balkendiagramm_Paint(Graphics g,Size destSize,bool bPDF)
      {
         // The left edge is fixed at 47 px; width and height use the same margins as the line
         // chart.
         Rectangle balkenRect = new Rectangle(47,
                                       iAbstand+iAchsenauslauf,
                                       destSize.Width-2*iAbstand-iAchsenauslauf-iMaxWertWidth,
                                       destSize.Height-2*iAbstand-iAchsenauslauf-global.RealFont(Font).Height*2-iWerteabstand-1);
   		// Only the value axis is scaled; its labels run along the bottom and DrawAchse records
   		// zeroX for the bars. The second call draws a bare baseline at the bottom.
   		Achseninfo aiX = GetAchsenInfo(dMinwertX,dMaxwertX,balkenRect.Width,iMaxWertWidth,false,true);
   		if(aiX == null)
   			return;
   		DrawAchse(aiX,balkenRect,false,sOutFmtX,g,bPDF);
   		DrawAchse(balkenRect,true,g,bPDF);
   		// barCount is the longest series, which sets the number of bar groups.
   		int elemente_zusammen = 0;//anzahl der balkenelemente einfach aufaddiert (also 20.33 auch als 20)
   		int barCount = 0;//groessere anzahl der balkenelemente (20.33 beispiel:20.4 als ganze zahl, also hier diese)
   		for(int i = 0; i < elemente.Count; i++)
   		{
   			elemente_zusammen += (elemente[i] as DiagrammElements).iElementAnz;
   			if(barCount < (elemente[i] as DiagrammElements).iElementAnz)
   				barCount = (elemente[i] as DiagrammElements).iElementAnz;
   		}
   		// Each group has one slot per series plus a gap slot, with the last gap left out. Example:
   		// 2 series of 3 points give 3*3-1 = 8 slots, so 240 px make 30 px bars and groups 90 px
   		// apart. A barCount of 0 yields a negative height and the method returns.
   		float height = balkenRect.Height/(float)((elemente.Count+1)*barCount-1);//nach dem trick: balken/kein balken,balken,kein balken,balken ... kein balken
   		if(height <= 0)
   			return;
   		float factoredHeight = height*(elemente.Count+1);
   		// cy is the top of the lowest slot; series i sits i bar heights above it, and each series
   		// draws from its last point upward, so the last points of all series share the bottom
   		// group.
   		float cy = (balkenRect.Y+balkenRect.Height-height-1);
   		// bleicherBrush is nearly transparent white for the gloss layers; whiteBrush and
   		// dShadowBrush are both 200-alpha black, hellesBrush 200-alpha white.
   		Brush bleicherBrush = new Pen(Color.FromArgb(iRectSize,Color.White)).Brush;
   		Brush dShadowBrush = new Pen(Color.FromArgb(200,Color.Black)).Brush;
   		Brush hellesBrush = new Pen(Color.FromArgb(200,Color.White)).Brush;
   		Brush whiteBrush = new Pen(Color.FromArgb(200,Color.Black)).Brush;
   		g.DrawString(title,global.RealFont(Font),dShadowBrush,
   		             (int)balkenRect.X+2,24-14);
   		for(int i = 0; i < elemente.Count; i++)
   		{
   			float ty = cy - i*height;
   			for(int j = (elemente[i] as DiagrammElements).iElementAnz-1; j >= 0; j--)
   			{
   				bool bNeg = GetElement(i,j).wert_x < 0.0M;
   		       // Equal bounds would divide by zero below, so drawing stops.
   		       if(aiX.last == aiX.first)
   			       return;
   				// breite is the value's rounded pixel offset from the rectangle's left edge.
   				// Example: axis 0..100, width 300, value 40 gives 120; with zeroX on the left edge
   				// the bar starts at zeroX + 1 and is 119 px wide. Negative values span from their
   				// offset to just left of zeroX.
   				int breite = (int)((decimal)balkenRect.Width*(GetElement(i,j).wert_x-aiX.first)/(aiX.last-aiX.first)+0.5M);
   		       Rectangle balkenR = bNeg ?
                       new Rectangle(balkenRect.X+breite,(int)(ty + 0.5f),(int)(aiX.zeroX - balkenRect.X - breite -1),(int)(height+0.5f)) :
                       new Rectangle((int)aiX.zeroX+1,(int)(ty + 0.5f),(int)(breite - ((int)aiX.zeroX - balkenRect.X) -1),(int)(height+0.5f));
                g.FillRectangle(new Pen(global.GetColor((COLOR_ID)((int)COLOR_ID.DIAGRAMMFARBEN+i))).Brush,balkenR);
                g.DrawRectangle(new Pen(Color.Black),balkenR);
         		// Screen paints add a translucent 3 px outline.
         		if(!bPDF)
         			g.DrawRectangle(new Pen(Color.FromArgb(100,Color.Black),3),balkenR);
    		      // Gloss: 21 white alpha-15 layers covering from the top 40% down to 0% of the
    		      // bar, so the top edge gets the most layers. Example: a 30 px bar gets a 12 px
    		      // first layer and a zero-height last one.
    		      if(!bPDF && !global.grundeinstellungen.bPerformanceMode)
    		      {
         		   for(float har = 30;har < 51;har++)
            		{
            		   float wy = balkenR.Y+balkenR.Height/fSpiegelung*har;
            			g.FillRectangle(bleicherBrush,balkenR.X+1,balkenR.Y+1,balkenR.Width-2,balkenR.Height-(wy-balkenR.Y));
            		}
            	}
         		// Label fitting starts at 20 pt and shrinks 1 pt per pass until the measured
         		// height plus 2 fits the bar; the font is reduced before the test, so the text
         		// drawn is 1 pt smaller than the size measured. Reaching 1 pt skips the label.
         		Font f = global.RealFont(new Font(Font.FontFamily,20));
         		string s = GetElement(i,j).bezeichnung;
         		bool bFontToBig = true;
         		do
         		{
         			SizeF size1 = g.MeasureString(s,global.RealFont(f));
         			size1.Height += 2f;
            		bFontToBig = size1.Height > balkenR.Height;
            		f = global.RealFont(new Font(Font.FontFamily,f.Size-1));
            		if(f.Size <= 1)
            			break;
            		if(bFontToBig)
            			continue;
            		// Text wider than the bar is drawn dark right of the bar if it fits before the
            		// plot's right edge, else at the bar's start; text that fits is drawn light
            		// inside the bar.
            		if((size1.Width += 4f) > balkenR.Width)
               	g.DrawString(s,global.RealFont(f),whiteBrush,
                               (balkenR.Right + 2 + size1.Width < balkenRect.Right) ?
                                balkenR.Right+2 : balkenR.X+2,
                               balkenR.Bottom-(size1.Height-1));
            		else
               		g.DrawString(s,global.RealFont(f),hellesBrush,
            		                balkenR.X+2,
            		                balkenR.Bottom-(size1.Height-1));
            		break;
   	      	}while(f.Size > 1);
   				// The next point of the same series goes one group higher.
   				ty -= factoredHeight;
   			}
   		}
   	   DrawTitleTexts(balkenRect,g,bPDF);
      }
      //******************************************************************
      private void Kreisdiagramm_Paint(Graphics g,Size destSize,bool bPDF)
      {
         
         // Only series 0 is drawn as a pie.
         if(elemente.Count < 1)
            return;
         float fHoeheBezeichnungstexte = 0.0f;
         // Legend entries read name (value unit); the widest plus 25 px is the room the legend
         // needs beside the pie.
         string[] bezeichnungstexte = new string[(elemente[0] as DiagrammElements).iElementAnz];
		 	for(int i = 0;i < bezeichnungstexte.Length;i++)
		 	{
            bezeichnungstexte[i] = GetElement(0,i).bezeichnung + " (" + 
                                   GetElement(0,i).wert_x.ToString("###,###,##0.00") +
                                   sEinheitX + ")";
		      SizeF size1 = g.MeasureString(bezeichnungstexte[i],global.RealFont(Font));
		      if(size1.Width > fHoeheBezeichnungstexte)
		      	fHoeheBezeichnungstexte = size1.Width;
		   }
		 	fHoeheBezeichnungstexte += 25;
         // Radius comes from the tighter dimension: half the width minus 10 when width is below
         // height less a title row, else half of height minus font height, less 20. Example: 400 x
         // 300 with a 15 px font gives (300-15)/2-20 = 122.5, rounded to 123. Below 20 nothing is
         // drawn.
         float size = destSize.Width < destSize.Height-(global.RealFont(Font).Height+30) ? destSize.Width/2f-10f : (destSize.Height-Font.Height)/2f-20f;
         int dsize = (int)(size+0.5f);
         if(size < 20)
            return;
         Point mp;
         bool bCanWriteBezeichnung = true;
         // When the legend does not fit left of a centred pie, the pie moves to the right edge; if
         // even that leaves no room it is centred horizontally below the title and the legend may
         // only use the space under it.
         if(destSize.Width/2 - dsize < fHoeheBezeichnungstexte)
         {
         	//legende nach unten
         	if(destSize.Width - (2*dsize + 2*iAbstand +  fHoeheBezeichnungstexte) < 0)
         	{
           	   	mp = new Point(destSize.Width/2,(int)(iAbstand + dsize + global.RealFont(Font).Height + iAbstand));
           	   	bCanWriteBezeichnung = false;
         	}
         	else
               	mp = new Point(destSize.Width/2 + destSize.Width/2-dsize-iAbstand,destSize.Height/2);
         }
         else
         	//bei ausreichendem platz diagramm zentrieren
         	mp = new Point(destSize.Width/2,destSize.Height/2);
         Rectangle r1 = new Rectangle(mp.X-dsize,mp.Y-dsize,dsize*2,dsize*2);
         float angle = 0;
         Brush br1 = new Pen(Color.FromArgb(200,ForeColor)).Brush;
         Brush br2 = new Pen(Color.FromArgb(2,Color.White)).Brush;
		 	// Slices run from angle 0 by each element's von360 degrees, coloured by index modulo
		 	// 20. The 50 alpha-2 overlays each start a step further in and end at the same edge,
		 	// so the slice brightens toward its end; together they also advance angle by the whole
		 	// slice.
		 	for(int i = 0;i < (elemente[0] as DiagrammElements).iElementAnz;i++)
		 	{
		 	   float fGradAmStueck = GetElement(0,i).von360;
             g.FillPie(
                  new Pen(global.GetColor((COLOR_ID)((int)COLOR_ID.DIAGRAMMFARBEN+i%20))).Brush,
                  r1,angle,fGradAmStueck);
             //spiegelimitation !!! 
             float rand = fGradAmStueck/fSpiegelung;
             float grad = fGradAmStueck;
             if(!bPDF && !global.grundeinstellungen.bPerformanceMode)
             {
   				for(float f = 0;f < fSpiegelung;f++)
   				{
   					angle += rand;
   					grad -= rand;
   					g.FillPie(br2,r1,angle,grad);
   				}
   			}
   			else
   				angle += fGradAmStueck;
      	}
         // Degrees-to-radians factor for slice boundary points and label positions.
         float degRad = 0.0174532925f;
         PointF[] points = new PointF[(elemente[0] as DiagrammElements).iElementAnz];//punkte der stueck-winkel-mitten
         float ffFlaeche= 0;
		 	// points[i] is where slice i ends on the circle, used for the dividing spokes; the
		 	// percentage label sits at the slice's middle angle at half the radius, only when
		 	// enabled and the radius exceeds four font heights.
		 	for(int i = 0;i < points.Length;i++)
		 	{
		 	   float f1 = GetElement(0,i).von360;
		 		float gesamt = ffFlaeche + f1/2;
		 	   ffFlaeche += f1;
		      points[i] = new PointF((float)(Math.Cos(ffFlaeche*degRad) * size) + mp.X,
                  (float)(Math.Sin(ffFlaeche*degRad) * size) + mp.Y);
            if(bShowPerCent && dsize > global.RealFont(Font).Height*4)
            {
         		float fRandDist = size /2;
         		decimal dNum = (decimal)GetElement(0,i).prozent;
         		string proz = Math.Round((double)dNum,1).ToString() + "%";
         		SizeF size1 = g.MeasureString(proz,global.RealFont(Font));
               PointF textPoint = new PointF((float)(Math.Cos(gesamt*degRad) * fRandDist) + mp.X-size1.Width/2,
                     (float)(Math.Sin(gesamt*degRad) * fRandDist) + mp.Y-size1.Height/2);
               g.DrawString(proz,global.RealFont(Font),br1,textPoint);
      		}
		   }
         //kreis zeichnen(passt natuerlich irgendwie nicht ins spiegelbild, aber egal)
         Pen penZuString = new Pen(Color.FromArgb(bPDF || global.grundeinstellungen.bPerformanceMode ? 255 : iRectSize,Color.Black),1);
		 	for(int i = 0;i < 13;i++)
		 	{
		 	   if(i > 0 && (bPDF || global.grundeinstellungen.bPerformanceMode))
		 	      break;
		 	   g.DrawEllipse(penZuString,r1);
               for(int j = 0;j < (elemente[0] as DiagrammElements).iElementAnz;j++)
               	g.DrawLine(penZuString,mp,points[j]);
               penZuString.Width += 0.2f;
		 	}

         //bezeichnungstexte zeichnen
         int y_beztext = destSize.Height - iAbstand - iRectSize;
		 	for(int i = (elemente[0] as DiagrammElements).iElementAnz-1; i >= 0 ; i--)
		 	{
		 		if(bCanWriteBezeichnung &&
		 		   y_beztext < 20 + global.RealFont(Font).Height)
		 			break;
		 		if(!bCanWriteBezeichnung &&
		 		   y_beztext < (mp.Y + dsize + iAbstand))
		 			break;
		 		// Colour square at x iAbstand, with its text starting at x 27.
		 		Rectangle r2 = new Rectangle(iAbstand,y_beztext,iRectSize,iRectSize);
                g.FillRectangle(new Pen(global.GetColor((COLOR_ID)((int)COLOR_ID.DIAGRAMMFARBEN+i))).Brush,r2);
                g.DrawRectangle(new Pen(Color.Black),r2);
               g.DrawString(bezeichnungstexte[i],global.RealFont(Font),br1,
                             new Point(27,y_beztext+(iRectSize-Font.Height)));
         		y_beztext -= 20;
         }
         //title text zeichnen
         g.DrawString(title,global.RealFont(Font),br1,new Point(iAbstand,iAbstand));
      }
      //*************************************************************
      private void Kreisdiagramm_SizeChanged(object sender, System.EventArgs e)
      {
      	// Marks the resize so Draw defers painting through the timer.
      	bResized = true;
         if(bRefresh)
      		Refresh();
      }
      //*************************************************************
      private void timerHideBtn_Tick(object sender, System.EventArgs e)
      {
      }
      //**************************************************************
      private void Diagramm_MouseEnter(object sender, System.EventArgs e)
      {
      }
      //**************************************************************
      private void Diagramm_MouseLeave(object sender, System.EventArgs e)
      {
      }
      //**************************************************************
      public void SetListe(Control list)
      {
         // Stores the control that btnChangeType_Click shows in place of the chart.
         liste = list;
         liste.MouseEnter+=new System.EventHandler(Diagramm_MouseEnter);
         liste.MouseLeave+=new System.EventHandler(Diagramm_MouseLeave);
      }
      //**************************************************************
      private void btnChangeType_Click(object sender, System.EventArgs e)
      {
      	// From the list view the first allowed type in the order pie, line, bar is chosen, the
      	// list hidden and refresh enabled. From a chart the cycle is pie, line, bar, then the
      	// list, skipping disallowed types; without a list, bar moves to pie or line and line falls
      	// back to pie.
      	bRepaintNeeded = true;
      	if(bListeVisible == true)
      	{
            if((iValidTypes & (int)DIAGRAMM_TYPE.KREISDIAGRAMM) ==
                     (int)DIAGRAMM_TYPE.KREISDIAGRAMM)
               type = DIAGRAMM_TYPE.KREISDIAGRAMM;
            else if((iValidTypes & (int)DIAGRAMM_TYPE.LINIENDIAGRAMM)
                                == (int)DIAGRAMM_TYPE.LINIENDIAGRAMM)
               type = DIAGRAMM_TYPE.LINIENDIAGRAMM;
            else if((iValidTypes & (int)DIAGRAMM_TYPE.BALKENDIAGRAMM)
                                == (int)DIAGRAMM_TYPE.BALKENDIAGRAMM)
               type = DIAGRAMM_TYPE.BALKENDIAGRAMM;
	         bListeVisible = false;
	         if(liste != null)
	            liste.Visible = false;
	      	SetRefresh(true);
      		return;
      	}
      	switch((int)type)
      	{
      		case (int)DIAGRAMM_TYPE.BALKENDIAGRAMM:
               if(liste != null)
	            {
	         	   liste.Visible = bListeVisible = true;
	      		   // Showing the list turns refresh off, so Draw stops painting the chart.
	      		   SetRefresh(false);
	               break;
	         	}
               if((iValidTypes & (int)DIAGRAMM_TYPE.KREISDIAGRAMM) ==
                        (int)DIAGRAMM_TYPE.KREISDIAGRAMM)
                  type = DIAGRAMM_TYPE.KREISDIAGRAMM;
               else if((iValidTypes & (int)DIAGRAMM_TYPE.LINIENDIAGRAMM)
                                   == (int)DIAGRAMM_TYPE.LINIENDIAGRAMM)
                  type = DIAGRAMM_TYPE.LINIENDIAGRAMM;
	         	break;
      		case (int)DIAGRAMM_TYPE.KREISDIAGRAMM:
               if((iValidTypes & (int)DIAGRAMM_TYPE.LINIENDIAGRAMM)
                                   == (int)DIAGRAMM_TYPE.LINIENDIAGRAMM)
                  type = DIAGRAMM_TYPE.LINIENDIAGRAMM;
               else if((iValidTypes & (int)DIAGRAMM_TYPE.BALKENDIAGRAMM)
                                   == (int)DIAGRAMM_TYPE.BALKENDIAGRAMM)
                  type = DIAGRAMM_TYPE.BALKENDIAGRAMM;
               else if(liste != null)
	            {
	         	   liste.Visible = bListeVisible = true;
	      		   SetRefresh(false);
	            }         
	         	break;
      		case (int)DIAGRAMM_TYPE.LINIENDIAGRAMM:
               if((iValidTypes & (int)DIAGRAMM_TYPE.BALKENDIAGRAMM)
                                   == (int)DIAGRAMM_TYPE.BALKENDIAGRAMM)
                  type = DIAGRAMM_TYPE.BALKENDIAGRAMM;
               else if(liste != null)
	            {
	         	   liste.Visible = bListeVisible = true;
	      		   SetRefresh(false);
	         	}
               else if((iValidTypes & (int)DIAGRAMM_TYPE.KREISDIAGRAMM) ==
                        (int)DIAGRAMM_TYPE.KREISDIAGRAMM)
                  type = DIAGRAMM_TYPE.KREISDIAGRAMM;
	         	break;
         }   
         Refresh();
      }
      //**************************************************************
      private void timerRepaintAfterResize_Tick(object sender, System.EventArgs e)
      {
         // Resizing has settled: the timer is stopped and a full repaint forced.
         timerRepaintAfterResize.Stop();
      	bResized = false;
      	bRepaintNeeded = true;
         Refresh();
      }
      //**************************************************************
      private void Diagramm_BackColorChanged(object sender, System.EventArgs e)
      {
      	// Fades and backdrops blend with BackColor, so a colour change needs a full repaint.
      	ForcedRefresh();
      }
   }
}
