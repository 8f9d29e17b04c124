using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using SolvoTro.GSNet.Charting;

namespace SolvoTro.IxsaVex.Charting
{
	/// <summary>
	/// Specifies an object that represents the drawn outline of a Background object
	/// </summary>
    [CLSCompliant(true)]
    [Browsable(true)]
	public class BorderOutline : Border
	{
		/// <summary>
		/// Integer amount of space or padding between the chart's inner area and the drawn border.
		/// </summary>
		[Category("Border")]
		[NotifyParentProperty(true)]
		[DefaultValue(5),Browsable(true)]
        [Description("Specifies the padding or spacing of the border outline.")]
		public int Padding
		{
			get 
			{
				return propPadding;
			}
			set
			{
				// The changed event fires only on a real change, so assigning the same value, as
				// template loading may, does not trigger a redraw.
				if (propPadding != value)
				{
					propPadding = value;
					FireChangedEvent();
				}
			}
		}
		private int propPadding = 5;

        /// <summary>
        /// Specifies single global tension value that is applied to the pen which draws
        /// the outline path that represents the border. Values range from 0.0F to 1.0F.
        /// </summary>
        [Category("Border")]
        [NotifyParentProperty(true)]
        [DefaultValue(0.5f),Browsable(true)]
        [Description("Specifies the padding's tension for the border outline that gets drawn.")]
        public float Tension
        {
            get
            {
                return propTension;
            }
            set
            {
                // No range is enforced here; values outside 0.0 to 1.0 are stored as given.
                if (propTension != value)
                {
                    propTension = value;
                    FireChangedEvent();
                }
            }
        }
        internal float propTension=0.5f;

		#region internal variables

		//outline path
        protected GraphicsPath propOutlinePath;
        internal GraphicsPath OutlinePath
        {
            get{return propOutlinePath;}
            set{propOutlinePath=value;}
        }

        protected ClipShape splEfxShape;
        protected RectangleF splEfxRect=new RectangleF();

		#endregion
        #region constructor
		public BorderOutline() : base()
		{
		}
        #endregion

        /// <summary>
        /// Draws the border and its edge effect, then paints the special effects
        /// using the region produced by the drawing routines.
        /// </summary>
        /// <param name="e">The PaintEventArguments</param>
        /// <param name="location">The top-left corner's coordinates</param>
        /// <param name="size">The width and height of the drawing area</param>
		public override void Paint(PaintEventArgs e, PointF location, SizeF size)
		{
			// These flags record whether any drawing routine ran. Special effects are painted only
			// when at least one did, so with no border and no edge effect they are skipped.
			bool borderTypeEffectWasUsed=false;
			bool edgeEffectWasUsed=false;

            // The region is shared by all drawing routines and disposed once every special effect
            // has painted. Effects must not keep it beyond this call.
            using(Region splEfxRegion=new Region(RectangleF.Empty))
            {
				switch(BorderType)
				{
					case BorderType.Simple:
						DrawSimpleBorder(e, location, size, splEfxRegion);
						borderTypeEffectWasUsed=true;
						break;

					case BorderType.Texture:
						DrawTextureBorder(e, location, size, splEfxRegion);
						borderTypeEffectWasUsed=true;
						break;

					case BorderType.NoBorder:
						break;
				}

                //setup spl efx rect
                if(borderTypeEffectWasUsed && propOutlinePath!=null)
                {
                    // The bounds are taken only after a border has been drawn. Otherwise the
                    // rectangle keeps whatever value it held from an earlier paint.
                    splEfxRect=propOutlinePath.GetBounds();
                }

				switch(EdgeEffectType)
				{
					case EdgeEffectType.DropShadow:
						DrawDropShadow(e, location, size, splEfxRegion);
						edgeEffectWasUsed=true;
						break;

					case EdgeEffectType.GradientDropShadow:
						DrawGradientDropShadow(e, location, size, splEfxRegion);
						edgeEffectWasUsed=true;
						break;

					case EdgeEffectType.Raised:
						DrawRaised(e, location, size, splEfxRegion);
						edgeEffectWasUsed=true;
						break;

					case EdgeEffectType.Lowered:
						DrawLowered(e, location, size, splEfxRegion);
						edgeEffectWasUsed=true;
						break;

                    case EdgeEffectType.Fade:
                        DrawFade(e, location, size, splEfxRegion);
                        edgeEffectWasUsed=true;
                        break;

					case EdgeEffectType.NoEdgeEffect:
						break;
				}
				
                //draw special effects
                if(borderTypeEffectWasUsed || edgeEffectWasUsed)
                {
                    // Every effect gets the same shape, region and rectangle as they stand after
                    // both drawing steps.
                    foreach(SpecialEffectBase efx in SpecialEffectList)
                    {
                        //set clip shape and region for special effects
                        efx.propClipShape=splEfxShape;
                        efx.propClipRegion=splEfxRegion;
                        efx.propRectangle=splEfxRect;

                        efx.Paint(e.Graphics, location, size);
                    }
                }
            }
		}

        /// <summary>
        /// Draws a simple border.  This is accomplished by drawing a Pen
        /// around the perimeter of the graph chart area.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="location"></param>
        /// <param name="size"></param>
        /// <param name="splEfxRegion"></param>
        protected virtual void DrawSimpleBorder(PaintEventArgs e, PointF location, SizeF size, Region splEfxRegion)
        {
			try
			{
				Graphics g=e.Graphics;

				int alpha=Background.ConvertTransparencyToAlpha(SimpleTransparency);
				Color col=Color.FromArgb(alpha, SimpleColor);
				using(Pen p=new Pen(col, SimpleWidth))
				{
					if(propOutlinePath!=null)
					{
						//save clip
						Region savedClip=g.Clip;

						using(GraphicsPath gp=propOutlinePath.Clone() as GraphicsPath)
						{
							if(SimpleWidth>1)
							{
								// Shrinks the path by half the pen width so the stroke's outer
								// edge lands on the outline. A width of 4 gives a thickness of -2,
								// and the cast truncates odd halves toward zero.
								ExpandPathFromCenter(size, gp, (int)(SimpleWidth/-2f));
							}

							//draw portions outside border
							g.SetClip(propOutlinePath, CombineMode.Exclude);
							g.DrawPath(p, gp);
							g.SetClip(savedClip, CombineMode.Replace);

							//save outline path for clipping in future operations
							gp.Widen(p);
							// Widening turns the stroke into a filled band. Removing the outline
							// from it leaves the ring the border covers, which becomes the
							// special-effect clip.
							g.SetClip(gp, CombineMode.Replace);
							g.SetClip(propOutlinePath, CombineMode.Exclude);
							splEfxShape=ClipShape.Region;
							splEfxRegion.Union(g.Clip);

							//restore clip
							g.SetClip(savedClip, CombineMode.Replace);
						}
					}
				}
			}
			catch(Exception )
			{
			}
		}

		/// <summary>
		/// Draws a texture border.  This is accomplished by drawing a textured Pen
		/// around the perimeter of the graph chart area.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="location"></param>
		/// <param name="size"></param>
		/// <param name="splEfxRegion"></param>
        protected virtual void DrawTextureBorder(PaintEventArgs e, PointF location, SizeF size, Region splEfxRegion)
		{
            try
            {
                Graphics g=e.Graphics;

                if(propOutlinePath!=null)
                {
                    using(GraphicsPath gp=propOutlinePath.Clone() as GraphicsPath)
                    {
                        if(SimpleWidth>1)
                        {
                            ExpandPathFromCenter(size, gp, (int)(SimpleWidth/-2f));
                        }

                        //save clip
                        Region savedClip=g.Clip;

                        g.SetClip(propOutlinePath, CombineMode.Exclude);

                        string filename=Background.FindFileAbsolutePath(propTextureImageFile);
                        // Without a resolvable texture file, a black pen of the same width is
                        // drawn, so the border and its clip band still exist.
                        if(filename==null)
                        {
							using(Pen p=new Pen(Color.Black, TextureWidth))
							{
								g.DrawPath(p, gp);
								gp.Widen(p);
							}
                        }
                        else
                        {
							// The bitmap is opened on every paint and released at once, so the
							// file must stay readable while the chart is shown.
							using(Bitmap b=new Bitmap(filename))
							{
								using(TextureBrush t=new TextureBrush(b))
								{
									using(Pen p=new Pen(t, TextureWidth))
									{
										g.DrawPath(p, gp);
										gp.Widen(p);
									}
								}
							}
                        }

                        //restore clip
                        g.SetClip(savedClip, CombineMode.Replace);

                        // The clip is restored before this Replace, so the widened band is built
                        // independently of the clip used while drawing.
                        g.SetClip(gp, CombineMode.Replace);

                        //save outline path for clipping in future operations
                        g.SetClip(propOutlinePath, CombineMode.Exclude);
                        splEfxShape=ClipShape.Region;
                        splEfxRegion.Union(g.Clip);
						
                        //restore clip
                        g.SetClip(savedClip, CombineMode.Replace);
                    }
                }
            }
            catch(Exception )
            {
            }
		}

		/// <summary>
		/// Draws a drop shadow behind the graph chart area.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="location"></param>
		/// <param name="size"></param>
		/// <param name="splEfxRegion"></param>
        protected virtual void DrawDropShadow(PaintEventArgs e, PointF location, SizeF size, 
            Region splEfxRegion)
		{
			try
			{
				//get square rectangle from border
				if(propOutlinePath!=null)
				{
					using(GraphicsPath gp=propOutlinePath.Clone() as GraphicsPath)
					{
						//translate the path
						using(Matrix m=new Matrix(1.0F,
										    0.0F,
											0.0F,
											1.0F,
											ShadowDistance,
											ShadowDistance))
						{
							//transform the shadow's path
							gp.Transform(m);

							//calculate the shadow's region
							Graphics g=e.Graphics;
							Region savedClip=g.Clip;

							//set clip for shadow
							g.SetClip(propOutlinePath, CombineMode.Xor);

							int alpha=Background.ConvertTransparencyToAlpha(ShadowTransparency);
							Color col=Color.FromArgb(alpha, DropShadowColor);
							using(SolidBrush br=new SolidBrush(col))
							{
								//draw the shadow
								g.FillPath(br, gp);
							}

							using(Region r=new Region(gp))
							{
								//reset clip
								g.SetClip(r, CombineMode.Replace);
								// The clip is rebuilt from the shadow path alone, so the stored
								// region is the shadow minus the plot area, independent of the
								// caller's clip.
								g.SetClip(propOutlinePath, CombineMode.Xor);

								splEfxShape=ClipShape.Region;
								// Edge effects union into the shared region, so a border ring and
								// a shadow both count as clip area for the special effects.
								splEfxRegion.Union(g.Clip.Clone());
							}

							//restore original clip
							g.SetClip(savedClip, CombineMode.Replace);
						}
					}
				}
			}
			catch(Exception )
			{
			}
		}

		/// <summary>
		/// Draws a gradiant drop shadow behind the graph chart area.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="location"></param>
		/// <param name="size"></param>
		/// <param name="splEfxRegion"></param>
		protected virtual void DrawGradientDropShadow(PaintEventArgs e, PointF location, 
            SizeF size, Region splEfxRegion)
		{
			try
			{
				//get square rectangle from border
				if(propOutlinePath!=null)
				{
					using(GraphicsPath gp=propOutlinePath.Clone() as GraphicsPath)
					{
                        #region shadow

						//translate the path
						using(Matrix m=new Matrix(1.0F,
							0.0F,
							0.0F,
							1.0F,
							ShadowDistance,
							ShadowDistance))
						{
							//transform the shadow's path
							gp.Transform(m);

							//calculate the shadow's region
							Graphics g=e.Graphics;
							Region savedClip=g.Clip;

							//set clip for shadow
							g.SetClip(propOutlinePath, CombineMode.Xor);

							RectangleF rect=new RectangleF(new PointF(location.X, location.Y), new SizeF(size.Width, size.Height));
							// The gradient spans the whole drawing area at 75 degrees, fading to
							// transparent. The shadow's color therefore depends on where it falls
							// within that area, not on the shadow's own bounds.
							using(LinearGradientBrush br=new LinearGradientBrush(rect, GradientDropShadowColor, Color.Transparent, 
									  75, false))
							{
								//draw the shadow
								g.FillPath(br, gp);
							}

							using(Region r=new Region(gp))
							{
								//reset clip
								g.SetClip(r, CombineMode.Replace);
								g.SetClip(propOutlinePath, CombineMode.Xor);

								splEfxShape=ClipShape.Region;
								splEfxRegion.Union(g.Clip.Clone());
							}

							//restore original clip
							g.SetClip(savedClip, CombineMode.Replace);
						}

                        #endregion
					}
				}
			}
			catch(Exception )
			{
			}
		}

		/// <summary>
		/// Changes the edges of the bounding rectangle to make it looked raised.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="location"></param>
		/// <param name="size"></param>
		/// <param name="splEfxRegion"></param>
        protected virtual void DrawRaised(PaintEventArgs e, PointF location, SizeF size, Region splEfxRegion)
		{
			try
			{
				Graphics g=e.Graphics;

				// Transparency is a percentage turned into an alpha value with integer math. A
				// value of 30 gives 70*255/100 = 178. Values outside 0 to 100 give an alpha
				// outside 0 to 255; FromArgb then throws, and the exception is discarded, so
				// nothing is drawn.
				int alpha=(100 - RaisedLoweredTransparency) * 255 / 100;
				Color c1=Color.FromArgb(alpha, DefaultColors.GetLighterColor(RaisedLoweredColor));
				Color c2=Color.FromArgb(alpha, DefaultColors.GetShadowColor(RaisedLoweredColor));

				DrawRaisedLoweredEffect(g, location, size, c1, c2, splEfxRegion);
			}
			catch(Exception )
			{
			}
		}

		/// <summary>
		/// Changes the edges of the bounding rectangle to make it looked lowered.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="location"></param>
		/// <param name="size"></param>
		/// <param name="splEfxRegion"></param>
        protected virtual void DrawLowered(PaintEventArgs e, PointF location, SizeF size, Region splEfxRegion)
		{
			try
			{
				Graphics g=e.Graphics;

				int alpha=(100 - RaisedLoweredTransparency) * 255 / 100;
				// The colors are swapped relative to DrawRaised. The shadow goes to the upper left
				// and the light to the lower right, which reads as sunken.
				Color c1=Color.FromArgb(alpha, DefaultColors.GetShadowColor(RaisedLoweredColor));
				Color c2=Color.FromArgb(alpha, DefaultColors.GetLighterColor(RaisedLoweredColor));

				DrawRaisedLoweredEffect(g, location, size, c1, c2, splEfxRegion);
			}
			catch(Exception )
			{
			}
		}

        /// <summary>
        /// Function used by both raised and lowered to produce the effect.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="location"></param>
        /// <param name="size"></param>
        /// <param name="upperLeftColor"></param>
        /// <param name="lowerRightColor"></param>
        /// <param name="splEfxRegion"></param>
        protected void DrawRaisedLoweredEffect(Graphics g, PointF location, SizeF size, 
            Color upperLeftColor, Color lowerRightColor, Region splEfxRegion)
        {
            if(propOutlinePath!=null)
            {
                using(GraphicsPath gp=propOutlinePath.Clone() as GraphicsPath)
                {
                    // Grows the path outward by the edge amount; the band between it and the
                    // outline is what gets the two colors.
                    ExpandPathFromCenter(size, gp, RaisedLoweredEdgeAmount);

                    //save clip
                    Region savedClip=g.Clip;

                    float l=location.X;
					float t=location.Y;
                    float r=location.X+size.Width;
                    float b=location.Y+size.Height;

                    PointF[] pts1=new PointF[]
					{
                        new PointF(r, t),
                        new PointF(r, b),
                        new PointF(l, b)				
                    };
                    using(GraphicsPath gp1=new GraphicsPath())
                    {
                        gp1.AddLines(pts1);
                        gp1.CloseFigure();

                        PointF[] pts2=new PointF[]
					    {
                            new PointF(l, t),
                            new PointF(r, t),
                            new PointF(l, b)				
                        };
                        using(GraphicsPath gp2=new GraphicsPath())
                        {
                            gp2.AddLines(pts2);
                            gp2.CloseFigure();

                            // Xor against the current clip removes the lower-right triangle and
                            // leaves the upper-left half. The second Xor with the outline takes
                            // out the plot area, so only the ring is filled.
                            g.SetClip(gp1, CombineMode.Xor);
                            g.SetClip(propOutlinePath, CombineMode.Xor);

                            using(SolidBrush col=new SolidBrush(upperLeftColor))
                            {
                                //fill with upper left color
                                g.FillPath(col, gp);
                            }
                            //restore clip
                            g.SetClip(savedClip, CombineMode.Replace);

                            // The clip was restored first, so this Xor starts fresh and leaves the
                            // lower-right half for the second color.
                            g.SetClip(gp2, CombineMode.Xor);
                            g.SetClip(propOutlinePath, CombineMode.Xor);

                            using(SolidBrush col=new SolidBrush(lowerRightColor))
                            {
                                //fill with lower right color
                                g.FillPath(col, gp);
                            }
                        }
                    }

                    //restore clip
                    g.SetClip(savedClip, CombineMode.Replace);
                    g.SetClip(propOutlinePath, CombineMode.Xor);

                    //create region to add to clipping region
                    using(Region region=new Region(gp))
                    {
                        //reset clip
                        g.SetClip(region, CombineMode.Replace);
                        g.SetClip(propOutlinePath, CombineMode.Xor);

                        splEfxShape=ClipShape.Region;
						splEfxRegion.Union(g.Clip.Clone());
                    }

                    //restore original clip
                    g.SetClip(savedClip, CombineMode.Replace);
                }
            }
        }

        /// <summary>
        /// Changes the edges of the bounding rectangle to make it looked faded.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="location"></param>
        /// <param name="size"></param>
        /// <param name="splEfxRegion"></param>
        protected void DrawFade(PaintEventArgs e, PointF location, SizeF size, Region splEfxRegion)
        {
            try
            {
                if(propOutlinePath!=null)
                {
                    using(GraphicsPath gp=propOutlinePath.Clone() as GraphicsPath)
                    {
                        ExpandPathFromCenter(size, gp, FadedEdgeDistance);

                        Graphics g=e.Graphics;
                        Region savedClip=g.Clip;
                        // Xor with the current clip removes the plot area from the clip, so the
                        // fill only shows in the band outside the outline.
                        g.SetClip(propOutlinePath, CombineMode.Xor);

                        using(PathGradientBrush pgb=new PathGradientBrush(gp))
                        {
                            // The center is transparent and the single surround color applies to
                            // every boundary point of the path, so color appears toward the
                            // expanded edge.
                            pgb.CenterColor=Color.Transparent;
                            pgb.SurroundColors=new Color[]{FadedEdgeColor};
							Blend blend=new Blend();
							// Alternating factors at quarter positions give two full-color bands
							// between the transparent center and the edge, instead of one smooth
							// fade.
							blend.Factors=new float[]{1.0f, 0.0f, 1.0f, 0.0f, 1.0f};
							blend.Positions=new float[]{0.0f, 0.25f, 0.5f, 0.75f, 1.0f};
							pgb.Blend=blend;

                            g.FillPath(pgb, gp);
                        }
                        //reset clip
                        using(Region r=new Region(gp))
                        {
                            g.SetClip(r, CombineMode.Replace);
                            g.SetClip(propOutlinePath, CombineMode.Xor);

                            splEfxShape=ClipShape.Region;
							splEfxRegion.Union(g.Clip.Clone());
                        }
                        g.SetClip(savedClip, CombineMode.Replace);
                    }
                }
            }
            catch(Exception )
            {
            }
        }

        /// <summary>
        /// Changes the thickness of a path by the specified thickness amount. This is accomplished by
        /// applying a transformation matrix to the path then translating it's center point.
        /// </summary>
        /// <param name="size">The width and height of the drawing area</param>
        /// <param name="path">The graphics path to transform</param>
        /// <param name="thickness">The amount to transform</param>
        protected static void ExpandPathFromCenter(SizeF size, GraphicsPath path, 
            int thickness)
        {
            // Any exception from the transform is discarded and leaves the path as it was.
            try
            {
                using(Matrix m=new Matrix())
                {
                    // Dividing by the float size keeps this a float division. With size 200x100
                    // and thickness 5, w1 is 5/200*2+1 = 1.05 and h1 is 5/100*2+1 = 1.1. A
                    // negative thickness gives a factor below 1 and shrinks the path.
                    float w1=(thickness/size.Width)*2 + 1;
                    float h1=(thickness/size.Height)*2 + 1;

                    //set up transform matrix for width and height
                    m.Scale(w1, h1, MatrixOrder.Prepend);

                    //calculate change in dimensions
                    float wDiff=size.Width*w1;
                    float hDiff=size.Height*h1;
                    float wDeltaDiff=wDiff - size.Width;
                    float hDeltaDiff=hDiff - size.Height;

                    //calculate translations
                    float wTrans=-(wDeltaDiff * 0.5f);
                    float hTrans=-(hDeltaDiff * 0.5f);
                    // The scale is about the origin, so the path also moves away from it. This
                    // shift pulls it back by half the growth: 200*1.05 = 210, a growth of 10,
                    // giving wTrans -5. A path whose bounds start at the origin and match size
                    // therefore grows by the thickness on every side.
                    m.Translate(wTrans, hTrans, MatrixOrder.Append);

                    //apply matrix
                    path.Transform(m);
                }
            }
            catch(Exception )
            {
            }
        }

		/// <summary>
		/// Converts this BorderOutline object's values to a string representation
		/// </summary>
		/// <returns>An <see cref="String"/> object representing this BorderOutline.</returns>
		public override string ToString()
		{
			// The output is XML-like text for display. Only the fields that belong to the current
			// border type and edge effect are written.
			string result="<BorderOutline> <";

			result+="BorderType=\"" + BorderType + "\" ";
			result+="EdgeEffectType=\"" + EdgeEffectType + "\" ";

			switch(BorderType)
			{
				case BorderType.Simple:
					result+="SimpleColor=\"" + SimpleColor.Name + "\" ";
					result+="SimpleWidth=\"" + SimpleWidth + "\" ";
					result+="SimpleTransparency=\"" + SimpleTransparency + "\" ";
					break;

				case BorderType.Texture:
					result+="TextureImageFile=\"" + TextureImageFile + "\" ";
					result+="TextureWidth=\"" + TextureWidth + "\" ";
					break;

				case BorderType.NoBorder:
					break;

				default:
					// Unknown enum values throw here rather than being written out.
					throw new ArgumentException("Unknown border type property value in Border.ToString().");
			}

			switch(EdgeEffectType)
			{
				case EdgeEffectType.DropShadow:
					result+="DropShadowColor=\"" + DropShadowColor.Name + "\" ";
					result+="ShadowTransparency=\"" + ShadowTransparency + "\" ";
					result+="ShadowDistance=\"" + ShadowDistance + "\" ";
					break;

				case EdgeEffectType.GradientDropShadow:
					result+="GradientDropShadowColor=\"" + GradientDropShadowColor.Name + "\" ";
					result+="GradientShadowDistance=\"" + GradientShadowDistance + "\" ";
					break;

				case EdgeEffectType.Raised:
				case EdgeEffectType.Lowered:
					result+="RaisedLoweredEdgeAmount=\"" + RaisedLoweredEdgeAmount + "\" ";
					result+="RaisedLoweredColor=\"" + RaisedLoweredColor.Name + "\" ";
					break;

				case EdgeEffectType.Fade:
					result+="FadedEdgeDistance=\"" + FadedEdgeDistance + "\" ";
					result+="FadedEdgeColor=\"" + FadedEdgeColor.Name + "\" ";
					break;

				case EdgeEffectType.NoEdgeEffect:
					// Padding is written only when there is no edge effect.
					result+="Padding=\"" + Padding + "\" ";
					break;

				default:
					throw new ArgumentException("Unknown EdgeEffectType type property value in Border.ToString().");
			}

			result+="/> </BorderOutline>";

			return result;
		}

		/// <summary>
		/// Implementation of ISerializationToElement
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="flags"></param>
        override protected void SerializeToElement(XmlTextWriter writer, TemplateFlags flags)
        {
            try
            {
                base.SerializeToElement(writer, flags);
                writer.WriteElementString("padding", Padding.ToString());
                // Tension is widened to double before formatting. Both this and the matching read
                // use the current culture's number format.
                writer.WriteElementString("tension", ((double)Tension).ToString());
            }
            catch(Exception )
            {
            }
        }

		/// <summary>
		/// Implementation of ISerializationFromElement
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="flags"></param>
        override protected void SerializeFromElement(XmlTextReader reader, TemplateFlags flags)
        {
            try
            {
                base.SerializeFromElement(reader, flags);
                // Padding must be read before tension, in the order they were written. A missing
                // or badly formatted element ends the read, and the exception is discarded,
                // leaving later values unchanged.
                Padding=Convert.ToInt32(reader.ReadElementString("padding"));
                Tension=(float)Convert.ToDouble(reader.ReadElementString("tension"));
            }
            catch(Exception )
            {
            }
        }

		/// <summary>
		/// Implementation of ITemplate
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="flags"></param>
		/// <param name="element"></param>
        protected override void WriteToXmlNode(XmlDocument doc, TemplateFlags flags, XmlElement element)
        {
            try
            {
                base.WriteToXmlNode(doc, flags, element);

                // When the flags say so, values equal to their defaults are not written. The
                // matching read only assigns elements that exist, so a skipped value keeps its
                // default.
                if(!XmlHelper.IgnoreDefaultValue(flags, this, "Padding"))
                {
                    XmlHelper.WriteElementString(doc, element, "padding", Padding.ToString());
                }
                if(!XmlHelper.IgnoreDefaultValue(flags, this, "Tension"))
                {
                    XmlHelper.WriteElementString(doc, element, "tension", ((double)Tension).ToString());
                }
            }
            catch(Exception )
            {
            }
        }

		/// <summary>
		/// Implementation of ITemplate
		/// </summary>
		/// <param name="node"></param>
		/// <param name="flags"></param>
        protected override void ReadFromXmlNode(XmlNode node, TemplateFlags flags)
        {
            try
            {
                base.ReadFromXmlNode(node, flags);
                // Each element is optional. An absent one leaves the current value as it is and
                // raises no changed event.
                if(XmlHelper.DoesElementExist(node, "padding"))
                {
                    Padding=XmlHelper.ReadElementInt(node, "padding");
                }
                if(XmlHelper.DoesElementExist(node, "tension"))
                {
                    Tension=(float)XmlHelper.ReadElementDouble(node, "tension");
                }
            }
            catch(Exception )
            {
            }
        }
	}
}
