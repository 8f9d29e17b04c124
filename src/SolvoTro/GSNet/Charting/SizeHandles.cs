using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SolvoTro.IxsaVex.Charting;
namespace SolvoTro.GSNet.Charting
{
	/// <summary>
	/// Implements selection handles that the GSCharting control displays
	/// around its edges when it is selected.
	/// </summary>
	public class SizeHandles
	{
		/// <summary>
		/// Half-width of a corner handle square, and the inset used to place handles inside the
		/// size passed to CalcHandles.
		/// </summary>
		private const int magicNumber = 5;
		private ArrayList handleArray = new ArrayList();

		/// <summary>
		/// Constructs a new SizeHandles class.
		/// </summary>
		public SizeHandles()
		{
			handleArray = new ArrayList();
	        
			// One path per SizeHandle value 0 to 7; the enum value is the list index, so the enum
			// order and this count must match.
			for(int i = 0; i <= 7; i++)
			{
				handleArray.Add(new GraphicsPath());
			}
		}

		/// <summary>
		/// Calculates the selection handle positions.
		/// </summary>
		/// <param name="p">The top left corner of the selection handle rectangle.</param>
		/// <param name="s">The size of the rectangle.</param>
		public void CalcHandles(Point p,Size s)
		{
			// Upper left
			Point hp = new Point(p.X + 2, p.Y + 2);
			// Corner handle centres sit 2 pixels inside the rectangle; e.g. p=(0,0), s=(100,50)
			// gives corners at (2,2), (97,2), (97,47) and (2,47).
			CreatePath(hp,SizeHandle.UpperLeft);
			
			// Upper right
			hp.X += s.Width - magicNumber;
			CreatePath(hp,SizeHandle.UpperRight);

			// Lower right
			hp.Y += s.Height - magicNumber;
			CreatePath(hp,SizeHandle.LowerRight);

			// Lower left
			hp.X -= s.Width - magicNumber;
			CreatePath(hp,SizeHandle.LowerLeft);

			// Top
			hp.X =  p.X + 2 + (s.Width - magicNumber) / 2;
			// Edge handles sit one pixel further out than the corners and are centred on the edge;
			// with the sizes above, Top is at (49,1).
			hp.Y =  p.Y + 2 - 1;
			CreatePath(hp,SizeHandle.Top);

			// Bottom
			hp.Y += s.Height - magicNumber + 3;
			// Adds 3 beyond the corner offset, so Bottom lands at y=49 in the example, two pixels
			// below the lower corners.
			CreatePath(hp,SizeHandle.Bottom);

			// Left
			hp.X = p.X  + 2 - 1;
			hp.Y = p.Y + 2 + (s.Height - magicNumber) / 2;
			CreatePath(hp,SizeHandle.Left);

			// Right
			hp.X += s.Width - magicNumber + 3;
			CreatePath(hp,SizeHandle.Right);
		}

		/// <summary>
		/// Creates the GraphicsPath that paints each individual selection
		/// handle.
		/// </summary>
		/// <param name="p">The location of the handle.</param>
		/// <param name="h">The selection handle for which to create a
		/// GraphicsPath.</param>
		private void CreatePath(Point p,SizeHandle h)
		{
			// Each path is reused and reset rather than reallocated, so the list always keeps its
			// eight entries.
			GraphicsPath gp = (GraphicsPath)handleArray[(int)h];
			gp.Reset();

			switch(h)
			{
				case SizeHandle.UpperLeft:
				case SizeHandle.UpperRight:
				case SizeHandle.LowerRight:
				case SizeHandle.LowerLeft:
					// Three lines and CloseFigure make a filled square 10 pixels wide around the
					// corner point.
					gp.AddLine(p.X - magicNumber, p.Y - magicNumber,
						p.X + magicNumber, p.Y - magicNumber);
					gp.AddLine(p.X + magicNumber, p.Y - magicNumber,
						p.X + magicNumber, p.Y + magicNumber);
					gp.AddLine(p.X + magicNumber, p.Y + magicNumber,
						p.X - magicNumber, p.Y + magicNumber);
					break;

				case SizeHandle.Top:
					// Edge handles are triangles whose tip points outward, 7 pixels past the
					// centre, with a base 10 pixels wide.
					gp.AddLine(p.X, p.Y - magicNumber - 2,
						p.X + magicNumber, p.Y + magicNumber);
					gp.AddLine(p.X + magicNumber, p.Y + magicNumber,
						p.X - magicNumber, p.Y + magicNumber);
					break;

				case SizeHandle.Bottom:
					gp.AddLine(p.X, p.Y + magicNumber + 2,
						p.X - magicNumber, p.Y - magicNumber);
					gp.AddLine(p.X - magicNumber, p.Y - magicNumber,
						p.X + magicNumber, p.Y - magicNumber);
					break;

				case SizeHandle.Right:
					gp.AddLine(p.X + magicNumber + 2, p.Y,
						p.X - magicNumber, p.Y + magicNumber);
					gp.AddLine(p.X - magicNumber, p.Y + magicNumber,
						p.X - magicNumber, p.Y - magicNumber);
					break;

				case SizeHandle.Left:
					gp.AddLine(p.X - magicNumber - 2,p.Y,
						p.X + magicNumber,p.Y + magicNumber);
					gp.AddLine(p.X + magicNumber, p.Y + magicNumber,
						p.X + magicNumber, p.Y - magicNumber);
					break;
			}

			gp.CloseFigure();
		}

		/// <summary>
		/// Paints the selection handles.
		/// </summary>
		/// <param name="g">The Graphics object of the control.</param>
		public void Paint(Graphics g)
		{
			using(Brush b = new SolidBrush(Color.Black))
			{
				// Paints all eight handles even if CalcHandles has not run yet; empty paths then
				// draw nothing.
				for(int i = 0; i <= 7; i++)
				{
					g.FillPath(b,(GraphicsPath)handleArray[i]);
				}
			}
		}

		/// <summary>
		/// Sets the mouse Cursor based on its current position.
		/// </summary>
		/// <param name="p">The current position of the mouse.</param>
		/// <returns>The new mouse Cursor object.</returns>
		public Cursor GetCursor(Point p)
		{
			SizeHandle h = IsPointInHandle(p);

			if(h != SizeHandle.None)
			{
                // Corner handles get the four-way cursor; the value 0 is the upper-left corner.
                if ((h == SizeHandle.LowerLeft) || (h == SizeHandle.LowerRight) || (h == SizeHandle.UpperLeft) ||
                    (h == SizeHandle.UpperRight))
                    return Cursors.SizeAll;

                if ((h == SizeHandle.Top) || (h == SizeHandle.Bottom))
                    return Cursors.SizeNS;

                if ((h == SizeHandle.Left) || (h == SizeHandle.Right))
                    return Cursors.SizeWE;
			};

			// Returns null when the point is over no handle, so callers must handle a null cursor.
			return null;
		}

		/// <summary>
		/// Determines if the specified point is in one of the selection
		/// handle regions.
		/// </summary>
		/// <param name="p">The current position of the mouse.</param>
		/// <returns>The SizeHandle that this point corresponds to.</returns>
		public SizeHandle IsPointInHandle(Point p)
		{
			// The first path containing the point wins when handles overlap, in enum order.
			for(int i = 0; i <= 7; i++)
			{
				if(((GraphicsPath)handleArray[i]).IsVisible(p))
				{
					return (SizeHandle)i;
				}
					
			}

			return SizeHandle.None;
		}
	}
}
