/*
 * Builds vector icons, either as arrays of ShapeElement (segments, circles, polygons, arcs) or as
 * PointF outlines, in a small design space, and can fit them into a pixel rectangle. The Get…
 * methods create new elements on each call. The GetFitted… methods scale that output in place,
 * mostly through FindBounds, FindScale and FitShapeToBounds: these take the union of element
 * bounds, derive a per-axis scale to the target, and call ShiftAndScale on every element. Arrow
 * outlines are plain point arrays chosen by GetArrow and stretched by GetFittedArrow.
 */
using System;
using System.Linq;
using System.Drawing;
using Misc.Enumerations;

namespace Misc.GUI.Shapes {
	public static class ShapeDefinitions {
		private static RectangleF FindBounds( ShapeElement[] elements ) {
			if ( elements.Length == 0 )
				return RectangleF.Empty;
			RectangleF bounds = elements[ 0 ].Bounds;
			for ( int i = 1 ; i < elements.Length ; ++i )
				bounds = RectangleF.Union( bounds, elements[ i ].Bounds );
			return bounds;
		}

		/// <summary>
		/// Covers elements[pos] through elements[pos + length - 1]; the emptiness test looks at the
		/// whole array, so callers pass a length of at least 1.
		/// </summary>
		private static RectangleF FindBounds( ShapeElement[] elements , int pos , int length ) {
			if ( elements.Length == 0 )
				return RectangleF.Empty;
			RectangleF bounds = elements[ pos ].Bounds;
			for ( int i = pos + 1 ; i < pos + length ; ++i )
				bounds = RectangleF.Union( bounds , elements[ i ].Bounds );
			return bounds;
		}

		/// <summary>
		/// Per-axis factor that maps the shape size onto the target size; for example, a 40-wide
		/// shape in a 20-pixel-wide rectangle gives 0.5. Target sides below 1 count as 1, and shape
		/// sides are raised to at least float.Epsilon times the target side, so the divisor is
		/// never zero.
		/// </summary>
		private static SizeF FindScale( RectangleF shapeBounds , Rectangle bounds ) {
			float sw = shapeBounds.Width;
			float sh = shapeBounds.Height;
			int bw = bounds.Width;
			int bh = bounds.Height;

			if ( bw < 1 )
				bw = 1;
			if ( bh < 1 )
				bh = 1;

			if ( sw < float.Epsilon * bw )
				sw = float.Epsilon * bw;
			if ( sh < float.Epsilon * bh )
				sh = float.Epsilon * bh;

			float scaleX = bw / sw;
			float scaleY = bh / sh;

			return new SizeF( scaleX , scaleY );
		}

		private static void FitShapeToBounds( ShapeElement[] elements , Rectangle bounds , bool keepAspectRatio ) {
			RectangleF shapeBounds = FindBounds( elements );

			SizeF scale = FindScale( shapeBounds , bounds );

			// Keeping the aspect ratio means both axes use the smaller factor so the shape fits
			// both ways: a scale of (2, 0.5) becomes (0.5, 0.5).
			if ( keepAspectRatio ) {
				if ( scale.Width > scale.Height )
					scale.Width = scale.Height;
				else
					scale.Height = scale.Width;
			}

			// Every element gets the same target location, shape origin and scale, so the parts
			// keep their relative layout.
			for ( int i = 0 ; i < elements.Length ; ++i )
				elements[ i ].ShiftAndScale( bounds.Location , shapeBounds.Location , scale );
		}

		/// <summary>
		/// Range version for composite icons: only elements[pos] to elements[pos + length - 1] are
		/// measured and moved, and the rest of the array is left as it is.
		/// </summary>
		private static void FitShapeToBounds( ShapeElement[] elements , int pos , int length , Rectangle bounds , bool keepAspectRatio ) {
			RectangleF shapeBounds = FindBounds( elements , pos , length );

			SizeF scale = FindScale( shapeBounds , bounds );

			if ( keepAspectRatio ) {
				if ( scale.Width > scale.Height )
					scale.Width = scale.Height;
				else
					scale.Height = scale.Width;
			}

			for ( int i = 0 ; i < length ; ++i )
				elements[ pos + i ].ShiftAndScale( bounds.Location , shapeBounds.Location , scale );
		}

		public static ShapeElement[] GetFittedMagnifierPlusOrMinus( PlusOrMinus? pm_ , Rectangle bounds ) {
			// The target is cut to a square of its smaller side, keeping the top-left corner; a 60
			// by 40 rectangle becomes 40 by 40.
			Rectangle b = bounds;
			if ( b.Width > b.Height )
				b.Width = b.Height;
			else
				b.Height = b.Width;

			ShapeElement[] shape = GetMagnifierPlusOrMinus( pm_ );
			FitShapeToBounds( shape , b , true );
			return shape;
		}

		/// <summary>
		/// The lens ring is centred at (27,22) with radius 14, and both bars cross at that centre
		/// reaching 10 units out, inside the ring. Plus gives both bars, Minus only the horizontal
		/// one, and null the bare magnifier.
		/// </summary>
		public static ShapeElement[] GetMagnifierPlusOrMinus( PlusOrMinus? pm_ ) {
			LineSegment handle = new LineSegment { Thickness = 5 , X0 = 7 , Y0 = 42 , X1 = 15 , Y1 = 34 };
			Circle c = new Circle { Thickness = 5 , XC = 27 , YC = 22 , R = 14 };
			LineSegment horizontal = new LineSegment { Thickness = 5 , X0 = 17 , Y0 = 22 , X1 = 37 , Y1 = 22 };
			LineSegment vertical = new LineSegment { Thickness = 5 , X0 = 27 , Y0 = 12 , X1 = 27 , Y1 = 32 };

			if ( pm_ != null ) {
				if ( pm_.Value == PlusOrMinus.Plus )
					return new ShapeElement[] { handle , c , horizontal , vertical };
				return new ShapeElement[] { handle , c , horizontal };
			}
			return new ShapeElement[] { handle , c };
		}

		/// <summary>
		/// In a 40 by 40 space, a ring of radius 13 sits at (20,20) and four ticks of length 15 run
		/// in from the middle of each edge, so their inner ends at 15 and 25 leave a 10-unit gap
		/// around the centre.
		/// </summary>
		public static ShapeElement[] GetCrossHair() {
			int len = 15;
			int thickness = 3;

			Circle c = new Circle { Thickness = 5 , XC = 20 , YC = 20 , R = 13};
			LineSegment northNS = new LineSegment { Thickness = thickness , X0 = 20 , Y0 = 0 , X1 = 20 , Y1 = len };
			LineSegment southNS = new LineSegment { Thickness = thickness , X0 = 20 , Y0 = 40 - len , X1 = 20 , Y1 = 40 };
			LineSegment northEW = new LineSegment { Thickness = thickness , X0 = 0 , Y0 = 20 , X1 = len , Y1 = 20 };
			LineSegment southEW = new LineSegment { Thickness = thickness , X0 = 40 - len , Y0 = 20 , X1 = 40 , Y1 = 20 };
			return new ShapeElement[] { c , northNS , southNS , northEW , southEW };
		}

		public static ShapeElement[] GetFittedCrossHair(Rectangle bounds) {
			Rectangle b = bounds;
			if ( b.Width > b.Height )
				b.Width = b.Height;
			else
				b.Height = b.Width;

			ShapeElement[] shape = GetCrossHair();
			FitShapeToBounds( shape , b , true );
			return shape;
		}

		public static ShapeElement[] GetNextTrackIcon() {
			LineSegment vertical = new LineSegment {
				Thickness = 5 ,
				X0 = 5 , Y0 = -50 ,
				X1 = 5 , Y1 = +50
			};
			Polygon leftArrow = new Polygon(
				new PointF( 3 , 0 ) ,
				new PointF( -20 , -50 ) ,
				new PointF( -20 , +50 )
			) { Filled = true };
			return new ShapeElement[] { leftArrow , vertical };
		}

		public static ShapeElement[] GetFittedNextTrackIcon( Rectangle bounds ,
			CardinalDirection direction ) {
			PointF center = new PointF( bounds.Left + bounds.Width / 2.0f ,
				bounds.Top + bounds.Height / 2.0f );

			ShapeElement[] nextTrack = GetNextTrackIcon();
			// The union starts from an empty rectangle at (0,0), so the origin is always inside
			// shapeBounds.
			RectangleF shapeBounds = new RectangleF();
			for ( int i = 0 ; i < nextTrack.Length ; ++i ) 
				shapeBounds = RectangleF.Union( shapeBounds , nextTrack[ i ].Bounds );

			// Both factors divide by the shape's height, so a square target gives the same factor
			// on both axes.
			float scaleX = bounds.Width / shapeBounds.Height;
			float scaleY = bounds.Height / shapeBounds.Height;

			Point destXY = Point.Empty;
			// For Left the x factor is negated, mirroring the icon, and the source point's X is
			// set to the sum of the shape's left and right edges.
			if ( direction == CardinalDirection.Left ) {
				scaleX *= -1f;
				destXY.X = (int) ( shapeBounds.Right + shapeBounds.Left );
			}

			for ( int i = 0 ; i < nextTrack.Length ; ++i )
				nextTrack[ i ].ShiftAndScale( center ,
					destXY , new SizeF( scaleX , scaleY ) );
			return nextTrack;
		}

		/// <summary>
		/// The icon is fitted only when a non-empty rectangle is given, and that fit stretches each
		/// axis independently.
		/// </summary>
		public static ShapeElement[] GetListIcon( Rectangle fittedToBounds ) {
			ShapeElement[] elements = new ShapeElement[ 3 ];
			GetListIcon( elements , 0 );
			if ( ! fittedToBounds.IsEmpty )
				FitShapeToBounds( elements , 0 , elements.Length , fittedToBounds , false );
			return elements;
		}

		/// <summary>
		/// Writes three bars into elements[pos] to elements[pos + 2] and returns 3, so callers can
		/// advance their write position. The bars lie at y = -25, 0 and +25 and span x = -50 to
		/// +50.
		/// </summary>
		private static int GetListIcon(ShapeElement[] elements, int pos) {
			LineSegment bar1 = new LineSegment {
				Thickness = 5 ,
				X0 = -50 , Y0 = -25 ,
				X1 = +50 , Y1 = -25
			};
			LineSegment bar2 = new LineSegment {
				Thickness = 5 ,
				X0 = -50 , Y0 = 0 ,
				X1 = +50 , Y1 = 0
			};
			LineSegment bar3 = new LineSegment {
				Thickness = 5 ,
				X0 = -50 , Y0 = +25 ,
				X1 = +50 , Y1 = +25
			};

			float left = bar1.Bounds.Left;
			float right = bar1.Bounds.Right;
			float top = bar1.Bounds.Top;
			float bottom = bar3.Bounds.Bottom;

			// The centre of the bars' combined bounds is passed as the source point, with unit
			// scale and Point.Empty as destination.
			float cx = ( left + right ) / 2.0f;
			float cy = ( top + bottom ) / 2.0f;

			bar1.ShiftAndScale( Point.Empty , new PointF( cx , cy ) , new SizeF( 1 , 1 ) );
			bar2.ShiftAndScale( Point.Empty , new PointF( cx , cy ) , new SizeF( 1 , 1 ) );
			bar3.ShiftAndScale( Point.Empty , new PointF( cx , cy ) , new SizeF( 1 , 1 ) );

			elements[ pos ] = bar1;
			elements[ pos + 1 ] = bar2;
			elements[ pos + 2 ] = bar3;
			return 3;
		}

		public static ShapeElement[] GetGoToListIcon( Rectangle fittedToBounds ) {

			int pos = 0;

			// Five slots: the three list bars, then the arrow and the dot.
			ShapeElement[] elements = new ShapeElement[ 5 ];
			pos = GetListIcon( elements , pos );
			int length = pos;
			RectangleF listBounds = FindBounds( elements , 0 , length );

			// The arrow box is a third of the list width, placed directly left of the list, two
			// thirds of its height and centred vertically. For a list box 90 wide and 60 tall at
			// (0,0), the arrow box spans x = -30 to 0 and y = 10 to 50.
			RectangleF leftArrowBounds = listBounds;
			leftArrowBounds.Width /= 3.0f;
			leftArrowBounds.X -= leftArrowBounds.Width;
			leftArrowBounds.Height = 2 * leftArrowBounds.Height / 3.0f;
			leftArrowBounds.Y = listBounds.Top + ( listBounds.Height - leftArrowBounds.Height ) / 2;

			Polygon leftArrow = new Polygon(
				new PointF( 3 , 0 ) ,
				new PointF( -20 , -50 ) ,
				new PointF( -20 , +50 )
			) { Filled = true };
			elements[ pos++ ] = leftArrow;

			//	Dot.
			Circle dot = new Circle {
				R = 7 ,
				XC = 7 ,
				Filled = true
			};
			elements[ pos++ ] = dot;

			//	Fit.
			listBounds.Width -= 5;
			listBounds.X += 20;
			FitShapeToBounds( elements , 0 , length , Rectangle.Round( listBounds ) , false );
			// pos - 2 is index 3, so this fit places the arrow and the dot together inside the
			// arrow box.
			FitShapeToBounds( elements , pos - 2 , 2 , Rectangle.Round( leftArrowBounds ) , false );

			// A final fit maps all five elements into the caller's rectangle without keeping the
			// aspect ratio.
			if ( ! fittedToBounds.IsEmpty )
				FitShapeToBounds( elements , 0 , elements.Length , fittedToBounds , false );
			return elements;
		}

		/// <summary>
		/// Two vertical strokes, each 100 tall and 20 thick, placed 30 apart and shifted about the
		/// centre of their combined bounds.
		/// </summary>
		public static ShapeElement[] GetPauseIcon() {
			LineSegment left = new LineSegment {
				Thickness = 20 ,
				X0 = 0 , Y0 = 0 ,
				X1 = 0 , Y1 = 100
			};
			LineSegment right = new LineSegment {
				Thickness = 20 ,
				X0 = 30 , Y0 = 0 ,
				X1 = 30 , Y1 = 100
			};

			float l = left.Bounds.Left;
			float r = right.Bounds.Right;
			float t = left.Bounds.Top;
			float b = left.Bounds.Bottom;
			float cx = (l + r) / 2.0f;
			float cy = (t + b) / 2.0f;

			left.ShiftAndScale( Point.Empty , new PointF( cx , cy ) , new SizeF( 1 , 1 ) );
			right.ShiftAndScale( Point.Empty , new PointF( cx , cy ) , new SizeF( 1 , 1 ) );

			return new ShapeElement[] { left , right };
		}

		public static ShapeElement[] GetFittedPauseIcon( Rectangle bounds ) {
			PointF center = new PointF( bounds.Left + bounds.Width / 2.0f , bounds.Top + bounds.Height / 2.0f );
			ShapeElement[] pauseIcon = GetPauseIcon();

			// Both factors divide by the first stroke's bounds height, and each stroke's thickness
			// is scaled by the x factor, so the strokes widen with the icon.
			float scaleX = bounds.Width / pauseIcon[ 0 ].Bounds.Height;
			float scaleY = bounds.Height / pauseIcon[ 0 ].Bounds.Height;

			pauseIcon[ 0 ].ShiftAndScale( center , Point.Empty , new SizeF( scaleX , scaleY ) );
			pauseIcon[ 0 ].ScaleLineThickness( scaleX );
			pauseIcon[ 1 ].ShiftAndScale( center , Point.Empty , new SizeF( scaleX , scaleY ) );
			pauseIcon[ 1 ].ScaleLineThickness( scaleX );
			return pauseIcon;
		}

		public static PointF[] GetFittedArrow(CardinalDirection direction , ArrowStyle style , Rectangle bounds ) {
			PointF[] arrow = GetArrow( direction , style );
			if ( arrow.Length == 0 )
				return arrow;

			float left = float.MaxValue;
			float right = float.MinValue;
			float top = float.MaxValue;
			float bottom = float.MinValue;

			foreach ( PointF pt in arrow ) {
				if ( pt.X < left )
					left = pt.X;
				if ( pt.X > right )
					right = pt.X;
				if ( pt.Y < top )
					top = pt.Y;
				if ( pt.Y > bottom )
					bottom = pt.Y;
			}

			float w = right - left;
			float h = bottom - top;
	
			int bw = bounds.Width;
			int bh = bounds.Height;
			
			if ( bw < 1 )
				bw = 1;
			if ( bh < 1 )
				bh = 1;
			
			if ( w < float.Epsilon * bw )
				w = float.Epsilon * bw;
			if ( h < float.Epsilon * bh )
				h = float.Epsilon * bh;
		
			// Each axis is stretched independently, with left mapped to bounds.X and top to
			// bounds.Y. For the thin right arrow (x from -1 to 0, y from -0.2 to 0.2) in a 20 by 8
			// box at (10,10), both factors are 20 and the tip (0,0) lands at (30,14).
			float scaleX = bw / w;
			float scaleY = bh / h;
			for ( int i = 0 ; i < arrow.Length ; ++i ) {
				PointF pt = arrow[ i ];
				pt.X = bounds.X + scaleX * ( pt.X - left );
				pt.Y = bounds.Y + scaleY * ( pt.Y - top );
				arrow[ i ] = pt;
			}

			return arrow;
		}

		/// <summary>
		/// Left and Right accept Fat1 and ThinTriangle1, while Up and Down accept only
		/// ThinTriangle1; any other pair throws NotImplementedException. JustTip has the same value
		/// as ThinTriangle1, so it selects those cases.
		/// </summary>
		public static PointF[] GetArrow(CardinalDirection direction , ArrowStyle style ) {
			switch ( direction ) {
				case CardinalDirection.Left:
					switch ( style ) {
						case ArrowStyle.Fat1:
							return GetLeftArrow_FatStyle1();
						case ArrowStyle.ThinTriangle1:
							return GetLeftArrow_ThinTriangleStyle1();
					}
					break;
				case CardinalDirection.Right:
					switch ( style ) {
						case ArrowStyle.Fat1:
							return GetRightArrow_FatStyle1();
						case ArrowStyle.ThinTriangle1:
							return GetRightArrow_ThinTriangleStyle1();
					}
					break;
				case CardinalDirection.Down:
					switch ( style ) {
						case ArrowStyle.ThinTriangle1:
							return GetDownArrow_ThinTriangleStyle1();
					}
					break;
				case CardinalDirection.Up:
					switch ( style ) {
						case ArrowStyle.ThinTriangle1:
							return GetUpArrow_ThinTriangleStyle1();
					}
					break;
			}
			throw new NotImplementedException(
				string.Format( "The combination {0}, {1} is not implemented" , direction , style ) );
		}

		/// <summary>
		///		Assumes that the two arrows point away from each other; i.e., that
		///		the result is an LR-8.
		/// </summary>
		public static ShapeElement[] GetFittedLeftRightDoubleArrow_FatStyle1( Rectangle bounds , float lineFraction, float lineWidth ) {
			// lineFraction is the share of the width left for the connecting line and is clamped
			// to 0 through 0.9. Each arrow region takes half of the rest, truncated to whole
			// pixels: a width of 100 with fraction 0.5 gives 25-pixel regions at each end.
			if ( lineFraction < 0 )
				lineFraction = 0;
			if ( lineFraction > 0.9f )
				lineFraction = 0.9f;

			float widthOfEachRegion = ( 1f - lineFraction ) / 2.0f;
			int widthPixelsOfEachRegion = (int) ( bounds.Width * widthOfEachRegion );
			
			Rectangle leftArrowBounds = new Rectangle(
				bounds.Left , bounds.Top , widthPixelsOfEachRegion , bounds.Height );
			Rectangle rightArrowBounds = new Rectangle(
				bounds.Right - widthPixelsOfEachRegion , bounds.Top ,
				widthPixelsOfEachRegion , bounds.Height );

			// The left region gets the left-pointing triangle and the right region the
			// right-pointing one, so the tips sit at the outer edges.
			ShapeElement[] poly1 = new ShapeElement[] {
				new Polygon( GetLeftArrow_ThinTriangleStyle1() ) { Filled = true}
			};
			FitShapeToBounds( poly1 , leftArrowBounds , false );

			// The line runs at the integer vertical middle, from one pixel inside the left region
			// to one pixel inside the right region, so it overlaps both arrows.
			LineSegment line = new LineSegment {
				Thickness = lineWidth ,
				X0 = leftArrowBounds.Right - 1 , Y0 = bounds.Top + (bounds.Height / 2) ,
				X1 = rightArrowBounds.Left + 1 , Y1 = bounds.Top + (bounds.Height / 2)
			};

			ShapeElement[] poly2 = new ShapeElement[] {
				new Polygon( GetRightArrow_ThinTriangleStyle1() ) { Filled = true }
			};
			FitShapeToBounds( poly2 , rightArrowBounds , false );

			return new ShapeElement[] { 
				poly1[0] , 
				line , 
				poly2[0]
			};
		}

		/// <summary>
		/// The tip is at the origin and the shaft runs back to x = -1 with half-height 0.25. The
		/// head is 0.25 long with half-height 0.375, and the left version mirrors these points.
		/// </summary>
		private static PointF[] GetRightArrow_FatStyle1() {
			return new PointF[] {
				new PointF { X = 0.0f , Y = 0.000f } ,
				new PointF { X = -0.25f , Y = -0.375f } ,
				new PointF { X = -0.25f , Y = -0.250f } ,
				new PointF { X = -1.00f , Y =  -0.25f } ,
				new PointF { X = -1.00f , Y =  0.25f } ,
				new PointF { X = -0.25f , Y =  0.25f } ,
				new PointF { X = -0.25f , Y =  0.375f }
			};
		}

		private static PointF[] GetLeftArrow_FatStyle1() {
			return new PointF[] {
				new PointF { X = 0.0f , Y = 0.000f } ,
				new PointF { X = 0.25f , Y = 0.375f } ,
				new PointF { X = 0.25f , Y = 0.250f } ,
				new PointF { X = 1.00f , Y =  0.25f } ,
				new PointF { X = 1.00f , Y =  -0.25f } ,
				new PointF { X = 0.25f , Y =  -0.25f } ,
				new PointF { X = 0.25f , Y =  -0.375f }
			};
		}

		/// <summary>
		/// Each thin triangle has its tip at the origin and a base 0.4 wide, one unit behind the
		/// tip.
		/// </summary>
		private static PointF[] GetDownArrow_ThinTriangleStyle1() {
			return new PointF[] {
				new PointF { X = 0.0f , Y = 0.0f } ,
				new PointF { X =  0.2f , Y = -1.0f } ,
				new PointF { X = -0.2f , Y = -1.0f }
			};
		}

		private static PointF[] GetUpArrow_ThinTriangleStyle1() {
			return new PointF[] {
				new PointF { X = 0.0f , Y = 0.0f } ,
				new PointF { X =  0.2f , Y = 1.0f } ,
				new PointF { X = -0.2f , Y = 1.0f }
			};
		}

		private static PointF[] GetLeftArrow_ThinTriangleStyle1() {
			return new PointF[] {
				new PointF { X = 0.0f , Y = 0.0f } ,
				new PointF { X = 1.0f , Y = +0.2f } ,
				new PointF { X = 1.0f , Y = -0.2f }
			};
		}

		private static PointF[] GetRightArrow_ThinTriangleStyle1() {
			return new PointF[] {
				new PointF { X = 0.0f , Y = 0.0f } ,
				new PointF { X = -1.0f , Y = +0.2f } ,
				new PointF { X = -1.0f , Y = -0.2f }
			};
		}

		public enum ArrowStyle {
			Fat1,
			ThinTriangle1,
			// the arrow's tip alone (Lane_GUI's freeze-on-defect pointer): the thin triangle
			JustTip = ThinTriangle1
		}

		/// <summary>
		/// A 6 by 1 body with a point at x = 7.164 and mid-height y = 0.5, outlined at thickness 3.
		/// A zero-thickness seam at x = 6 marks where the point meets the body.
		/// </summary>
		private static ShapeElement[] GetRightPencil_Style1() {
			PointF[] body = new PointF[] {
				new Point( 0 , 0 ) ,
				new PointF( 6.00f , 0.00f ) ,
				new PointF( 7.164f , 0.5f ) ,
				new PointF( 6.00f , 1.00f ) ,
				new PointF( 0.00f , 1.00f )
			};
			Polygon bodyPoly = new Polygon( body );
			bodyPoly.Thickness = 3;
			LineSegment seam = new LineSegment {
				X0 = 6.00f ,
				Y0 = 0.00f ,
				X1 = 6.00f ,
				Y1 = 1.00f ,
				Thickness = 0
			};

			return new ShapeElement[] { bodyPoly , seam };
		}

		private static ShapeElement[] GetPencilDrawingEllipse() {

			ShapeElement[] pencil = GetRightPencil_Style1();
			// RotateCW(+60) about the origin is applied to each element before the ellipse is
			// placed, so the ellipse is derived from the rotated vertices.
			for ( int i = 0 ; i < pencil.Length ; ++i )
				pencil[ i ].RotateCW( +60 , PointF.Empty );

			Polygon body = (Polygon) pencil[ 0 ];

			// Vertex 3 of the body, (6,1) before rotation, moved down by 0.45 becomes the ellipse
			// centre. The width is twice its horizontal distance to vertex 4's X plus 0.17, and
			// the height is width / 3.57.
			PointF bottomEdge = body.Vertices[ 3 ];
			bottomEdge.Y += 0.45f;
			
			PointF bottomEdgeBot = body.Vertices[ 4 ];
			float lef = bottomEdgeBot.X + 0.17f;

			float w = 2 * ( bottomEdge.X - lef );
			float h = w / 3.57f;

			RectangleF ellipse = new RectangleF( bottomEdge.X - w / 2.00f , bottomEdge.Y - h / 2.0f ,
				w , h );
			Arc bottomArc = new Arc();
			bottomArc.SetBounds( ellipse );
			bottomArc.Thickness = 2;

			// With theta1 = 10 and theta2 = 90, theta4 = 90 + 140 = 230 and theta3 = 90 - 122 =
			// -32, so the arc starts at -32 degrees and sweeps 262 degrees.
			float theta2 = 90;
			float theta1 = 10;
			float theta4 = theta2 + ( 150 - theta1 );
			float theta3 = theta2 - ( 135 - ( theta1 + 3 ) );
			bottomArc.StartAngle_deg = theta3;
			bottomArc.SweepAngle_deg = theta4 - theta3;

			ShapeElement[] riffledPencil = new ShapeElement[ pencil.Length + 1 ];
			for ( int i = 0 ; i < pencil.Length ; ++i )
				riffledPencil[ i ] = pencil[ i ];
			riffledPencil[ riffledPencil.Length - 1 ] = bottomArc;
			return riffledPencil;
		}

		public static ShapeElement[] GetFittedPencilDrawingEllipse( Rectangle bounds ) {
			ShapeElement[] pencil = GetPencilDrawingEllipse();
			// The round trip through RectangleF leaves integer bounds unchanged, and the fit keeps
			// the aspect ratio.
			RectangleF rect = new RectangleF( bounds.Left , bounds.Top , bounds.Width , bounds.Height );
			FitShapeToBounds( pencil , Rectangle.Round( rect ) , true );
			return pencil;
		}
	}
}
