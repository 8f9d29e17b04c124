/*
 * Stateless helpers for integer rectangles: where a segment from inside a rectangle leaves it,
 * scaling a size to fit a frame at the same aspect ratio, each rectangle's left, top, right and
 * bottom neighbor in a layout, and splitting, combining and rotating RotateFlipType values.
 * FindRectangleArrangement returns Neighbors values. Rotate goes through SplitRotateFlip and
 * CombineRotateFlip, which share a flip code from 0 to 3. The two Test_ methods call their targets
 * on fixed inputs and check nothing.
 */
using System;
using System.Drawing;
using Misc.Enumerations;

namespace Misc.Math {
    public static class Geometry {
        /// <summary>
        /// Finds where the segment from ptInside to ptOutside crosses rect's sides, using Right and
        /// Bottom as X+Width and Y+Height with inclusive comparisons. On a miss it returns false,
        /// with whichSide left as Left and ptIntersect as the origin, so callers must check the
        /// return value.
        /// </summary>
        public static bool FindInToOutIntersection(Rectangle rect, Point ptInside, Point ptOutside, out CardinalDirection whichSide, out PointF ptIntersect) {
            whichSide = CardinalDirection.Left;
            ptIntersect = Point.Empty;

            int dy = ptOutside.Y - ptInside.Y;
            int dx = ptOutside.X - ptInside.X;

            // Each flag holds when that side's coordinate lies between the two points on its axis,
            // meaning the segment reaches that side's line. Sides whose line is not reached are
            // skipped.
            bool isOutsideUp = ptOutside.Y <= rect.Top && rect.Top <= ptInside.Y;
            bool isInsideDown = ptInside.Y <= rect.Bottom && rect.Bottom <= ptOutside.Y;
            bool isOutsideLeft = ptOutside.X <= rect.Left && rect.Left <= ptInside.X;
            bool isInsideRight = ptInside.X <= rect.Right && rect.Right <= ptOutside.X;

            bool intersects = false;

            // do/while(false) lets each side break out at its first hit. Sides are tried top,
            // bottom, left, right, so a segment through a corner is reported as Up or Down when
            // that side is flagged.
            do {
                // With dy zero the segment runs along the top line. It only counts when the inside
                // point itself lies on the top edge within its span, and that point is returned.
                if (isOutsideUp) if (System.Math.Abs(dy) == 0) {
                        if (ptInside.Y == rect.Top && rect.Left <= ptInside.X && ptInside.X <= rect.Right) {
                            whichSide = CardinalDirection.Up;
                            ptIntersect = ptInside;
                            intersects = true;
                            break;
                        }
                    } else {
                        // Similar triangles give the x on the top line as xIn + (Top - yIn)·dx/dy.
                        // Example: rect (0,0,100,100), inside (50,50), outside (150,-50) give
                        // dx=100, dy=-100 and gap -50, so x=50+50=100. That is within 0..100, so
                        // the result is Up at (100,0).
                        int gapInY = rect.Top - ptInside.Y;
                        double gapInX = gapInY * ((double)dx / dy);
                        double xOnRectIntersectsLine = ptInside.X + gapInX;
                        int yOnRectIntersectsLine = rect.Top;
                        if (rect.Left <= xOnRectIntersectsLine && xOnRectIntersectsLine <= rect.Right) {
                            whichSide = CardinalDirection.Up;
                            ptIntersect = new PointF((float)xOnRectIntersectsLine, (float)yOnRectIntersectsLine);
                            intersects = true;
                            break;
                        }
                    }

                // Same test against the bottom line, reported as Down.
                if (isInsideDown) if (System.Math.Abs(dy) == 0) {
                        if (ptInside.Y == rect.Bottom && rect.Left <= ptInside.X && ptInside.X <= rect.Right) {
                            whichSide = CardinalDirection.Down;
                            ptIntersect = ptInside;
                            intersects = true;
                            break;
                        }
                    } else {
                        int gapInY = rect.Bottom - ptInside.Y;
                        double gapInX = gapInY * ((double)dx / dy);
                        double xOnRectIntersectsLine = ptInside.X + gapInX;
                        int yOnRectIntersectsLine = rect.Bottom;
                        if (rect.Left <= xOnRectIntersectsLine && xOnRectIntersectsLine <= rect.Right) {
                            whichSide = CardinalDirection.Down;
                            ptIntersect = new PointF((float)xOnRectIntersectsLine, (float)yOnRectIntersectsLine);
                            intersects = true;
                            break;
                        }
                    }

                if (isOutsideLeft) if (System.Math.Abs(dx) == 0) {
                        if (ptInside.X == rect.Left && rect.Top <= ptInside.Y && ptInside.Y <= rect.Bottom) {
                            whichSide = CardinalDirection.Left;
                            ptIntersect = ptInside;
                            intersects = true;
                            break;
                        }
                    } else {
                        // Left and right swap the axes: the y on the side line is yIn + (side -
                        // xIn)·dy/dx. A zero dx means the segment runs along the line.
                        int gapInX = rect.Left - ptInside.X;
                        double gapInY = gapInX * ((double)dy / dx);
                        double yOnRectIntersectsLine = ptInside.Y + gapInY;
                        int xOnRectIntersectsLine = rect.Left;
                        if (rect.Top <= yOnRectIntersectsLine && yOnRectIntersectsLine <= rect.Bottom) {
                            whichSide = CardinalDirection.Left;
                            ptIntersect = new PointF((float)xOnRectIntersectsLine, (float)yOnRectIntersectsLine);
                            intersects = true;
                            break;
                        }
                    }

                if (isInsideRight) if (System.Math.Abs(dx) == 0) {
                        if (ptInside.X == rect.Right && rect.Top <= ptInside.Y && ptInside.Y <= rect.Bottom) {

                            whichSide = CardinalDirection.Right;
                            ptIntersect = ptInside;
                            intersects = true;
                            break;
                        }
                    } else {
                        int gapInX = rect.Right - ptInside.X;
                        double gapInY = gapInX * ((double)dy / dx);
                        double yOnRectIntersectsLine = ptInside.Y + gapInY;
                        int xOnRectIntersectsLine = rect.Right;
                        if (rect.Top <= yOnRectIntersectsLine && yOnRectIntersectsLine <= rect.Bottom) {
                            whichSide = CardinalDirection.Right;
                            ptIntersect = new PointF((float)xOnRectIntersectsLine, (float)yOnRectIntersectsLine);
                            intersects = true;
                            break;
                        }
                    }
            } while (false);

            return intersects;
        }

        /// <summary>
        /// Scales W by H to fit inside Width by Height at the same aspect ratio, touching the frame
        /// on at least one side, and writes the result back through W and H. Any non-positive
        /// argument throws ArgumentException. When the checks after scaling fail, W and H are set
        /// to the frame size itself and false is returned.
        /// </summary>
        public static bool FitToRectangle(ref int W, ref int H, int Width, int Height) {
            if (W <= 0 || H <= 0 || Width <= 0 || Height <= 0) {
                throw new ArgumentException("W=" + W + ",H=" + H + ",Width=" + Width + ",Height=" + Height);
            }

            double w = W, h = H;
            double ratioOld = w / h;

            // Too big on either axis: shrink to the width first, then to the height if still too
            // tall. Example: 200x1000 in 640x480 skips the width step and gives 96x480.
            if (w > Width || h > Height) {
                if (w > Width) {
                    h = Width * h / w;
                    w = Width;
                }

                if (h > Height) {
                    w = Height * w / h;
                    h = Height;
                }

            } else if (w < Width && h < Height) {
                // could fit in both; change just one dimension
                // change so it is closest in size
                double gapW = Width - w;
                double gapH = Height - h;
                // Grow along the side with the smaller scale factor, so the other side stays inside
                // the frame. For 10x10 in 640x480, the height factor (48) is the smaller one, so the
                // result is 480x480.
                if (Width / w < Height / h) {
                    h = Width * h / w;
                    w = Width;
                } else {
                    w = Height * w / h;
                    h = Height;
                }
            }
            // Sizes that already touch the frame on one side without exceeding it, such as
            // 640x300, skip both branches and arrive here unchanged.
            double ratioNew = w / h;

            // Casts truncate, so 700x300 in 640x480 scales to 640x274.29 and ends as 640x274. The
            // ratio above was taken before truncation.
            W = (int)w;
            H = (int)h;

            // Mask bits: 1 if the ratio drifted by more than 1e-8 relative, 2 if the result
            // matches neither side of the frame, 4 if it still exceeds the frame. Any set bit
            // replaces the result with the full frame and makes the return false.
            int mask = 0;
            if (System.Math.Abs(1.0 - ratioNew / ratioOld) > 1E-8)
                mask = 1;

            if (W != Width && H != Height)
                mask |= 0x02;

            if (W > Width || H > Height)
                mask |= 0x04;

            if (mask != 0) {
                W = Width;
                H = Height;
            }

            return mask == 0;
        }

        /// <summary>
        /// Runs FitToRectangle on fixed sizes against 640x480 and discards the outputs. Every input
        /// is positive, so none throws.
        /// </summary>
        public static void Test_FitToRectangle() {
            int framalWidth = 640;
            int framalHeight = 480;
            Rectangle[] tests = new[] {
                new Rectangle(0, 0, 640, 480),
                new Rectangle(0, 0, 200, 1000),
                new Rectangle(0, 0, 480, 960),
                new Rectangle(0, 0, 1300, 960),
                new Rectangle(0, 0, 10, 10),
                new Rectangle(0, 0, 700, 300),
                new Rectangle(0, 0, 640, 300),
                new Rectangle(0, 0, 790, 480), };

            foreach (var r in tests) {
                int width = r.Width;
                int height = r.Height;
                FitToRectangle(ref width, ref height, framalWidth, framalHeight);
            }
        }

        /// <summary>
        /// Indices into the array passed to FindRectangleArrangement, one per side, where -1 means
        /// no neighbor on that side.
        /// </summary>
        public struct Neighbors {
            public int Left, Top, Right, Bottom;

            public Neighbors(int left, int top, int right, int bottom) {
                this.Left = left;
                this.Top = top;
                this.Right = right;
                this.Bottom = bottom;
            }

            /// <summary>
            /// Marks every side as having no neighbor.
            /// </summary>
            public void Invalidate() {
                Left = Top = Right = Bottom = -1;
            }

            /// <summary>
            /// Lists only the sides that have a neighbor, each with a leading space, such as " L:0
            /// R:2". Returns "no neighbor" when all four are negative.
            /// </summary>
            public override string ToString() {
                string s = "";
                if (Left >= 0) s += " L:" + Left;
                if (Top >= 0) s += " T:" + Top;
                if (Right >= 0) s += " R:" + Right;
                if (Bottom >= 0) s += " B:" + Bottom;
                return s != "" ? s : "no neighbor";
            }
        }

        /// <summary>
        /// Two rectangles share a row when each one's vertical midpoint lies within the other's
        /// vertical span, and share a column likewise with horizontal midpoints. A rectangle's
        /// neighbors are the entries just before and after it once its row is sorted by Left and
        /// its column by Top. Two n-by-n matrices are used, so memory and time grow with the square
        /// of the count. An empty array gives an empty result.
        /// </summary>
        public static Neighbors[] FindRectangleArrangement(Rectangle[] rectangles) {
            int[,] modeUDir = new int[rectangles.Length, rectangles.Length];
            int[,] modeLDir = new int[rectangles.Length, rectangles.Length];

            // Entry [i,j] holds j when i and j share a row (modeUDir) or a column (modeLDir), and
            // -1 otherwise. The diagonal holds the index itself, so each rectangle appears in its
            // own row and column lists.
            for (int i = 0; i < rectangles.Length; i++) {
                for (int j = 0; j < rectangles.Length; j++) {
                    if (i != j) {
                        modeUDir[i, j] = modeLDir[i, j] = -1;
                    } else {
                        modeUDir[i, j] = modeLDir[i, j] = j;
                    }
                }
            }

            // Each unordered pair is tested once and written to both [i,j] and [j,i]. Example:
            // (0,0,1920,1200) and (1920,0,1920,1080) have vertical midpoints 600 and 540, each
            // inside the other's span, so they share a row. Their horizontal midpoints 960 and
            // 2880 are not inside each other's spans, so they share no column.
            for (int i = 0; i < rectangles.Length; i++) {
                var rect1 = rectangles[i];
                int x1Mid = (rect1.Left + rect1.Right) / 2;
                int y1Mid = (rect1.Top + rect1.Bottom) / 2;
                for (int j = i + 1; j < rectangles.Length; j++) {
                    var rect2 = rectangles[j];
                    int x2Mid = (rect2.Left + rect2.Right) / 2;
                    int y2Mid = (rect2.Top + rect2.Bottom) / 2;
                    bool isUD = rect1.Top <= y2Mid && y2Mid <= rect1.Bottom && rect2.Top <= y1Mid && y1Mid <= rect2.Bottom;
                    if (isUD) {
                        modeUDir[i, j] = j;
                        modeUDir[j, i] = i;
                    }

                    bool isLR = rect1.Left <= x2Mid && x2Mid <= rect1.Right && rect2.Left <= x1Mid && x1Mid <= rect2.Right;
                    if (isLR) {
                        modeLDir[i, j] = j;
                        modeLDir[j, i] = i;
                    }
                }
            }

            var res = new Neighbors[rectangles.Length];
            var stack = new System.Collections.Generic.List<int>();

            // modeUDir[j,i]==i selects every j in i's row, i included. Sorted by Left, the entries
            // beside i become its left and right neighbors, so in the pair above the first gets
            // R:1 and the second L:0.
            for (int i = 0; i < rectangles.Length; i++) {
                stack.Clear();
                for (int j = 0; j < rectangles.Length; j++) {
                    if (modeUDir[j, i] == i) {
                        stack.Add(j);
                    }
                }
                // Rectangles with equal Left compare equal, and List.Sort does not keep their
                // order, so which one becomes the neighbor is then unspecified.
                stack.Sort(delegate(int lhs, int rhs) {
                    return rectangles[lhs].Left - rectangles[rhs].Left;
                });
                int ubjPos = -1;
                for (int j = 0; j < stack.Count; j++) {
                    if (stack[j] == i) {
                        ubjPos = j;
                        break;
                    }
                }
                int leftItem = ubjPos - 1 >= 0 ? stack[ubjPos - 1] : -1;
                int rightItem = ubjPos + 1 < stack.Count ? stack[ubjPos + 1] : -1;

                // Same for the column: sorted by Top, the entries beside i become its top and
                // bottom neighbors.
                stack.Clear();
                for (int j = 0; j < rectangles.Length; j++) {
                    if (modeLDir[j, i] == i) {
                        stack.Add(j);
                    }
                }
                stack.Sort(delegate(int lhs, int rhs) {
                    return rectangles[lhs].Top - rectangles[rhs].Top;
                });
                int lbjPos = -1;
                for (int j = 0; j < stack.Count; j++) {
                    if (stack[j] == i) {
                        lbjPos = j;
                        break;
                    }
                }
                int topItem = lbjPos - 1 >= 0 ? stack[lbjPos - 1] : -1;
                int bottomItem = lbjPos + 1 < stack.Count ? stack[lbjPos + 1] : -1;

                res[i] = new Neighbors(leftItem, topItem, rightItem, bottomItem);
            }

            return res;
        }

        /// <summary>
        /// Builds single, side-by-side, three-in-a-row and stacked layouts, some in both array
        /// orders, and discards the results.
        /// </summary>
        public static void Test_FindRectangleArrangement() {
            // single
            var single = new Rectangle(0, 0, 1920, 1080);
            FindRectangleArrangement(new[] { single });

            // left-right, right-left
            var left = new Rectangle(0, 0, 1920, 1200);
            var right = new Rectangle(1920, 0, 1920, 1080);
            FindRectangleArrangement(new[] { left, right });
            FindRectangleArrangement(new[] { right, left });

            // three in a row
            var first = new Rectangle(0, 0, 1920, 1200);
            var second = new Rectangle(1920, 0, 1920, 1080);
            var third = new Rectangle(3840, 0, 1920, 1080);
            FindRectangleArrangement(new[] { first, second, third });
            FindRectangleArrangement(new[] { second, first, third });

            // up-down, down-up
            var upper = new Rectangle(0, 0, 1920, 1200);
            var lower = new Rectangle(0, 1200, 1920, 1080);
            FindRectangleArrangement(new[] { upper, lower });
            FindRectangleArrangement(new[] { lower, upper });
        }

        /// <summary>
        /// RotateFlipType gives each of its eight values several names, and each case here covers
        /// one value. Flip 1 is returned for the X-flip values named with rotation 0 or 180. Flip 2
        /// is returned for Rotate270FlipX and Rotate90FlipX, reported with the opposite quarter
        /// turn; for example, Rotate270FlipX, the same value as Rotate90FlipY, splits into R90 and
        /// 2. Only codes 0 to 2 come out, and default catches values outside the enum.
        /// </summary>
        public static CardinalRotation SplitRotateFlip(System.Drawing.RotateFlipType amount, out int flip) {
            switch (amount) {
                default:
                case System.Drawing.RotateFlipType.RotateNoneFlipNone: flip = 0; return Enumerations.CardinalRotation.None;
                case System.Drawing.RotateFlipType.Rotate90FlipNone: flip = 0; return Enumerations.CardinalRotation.R90;
                case System.Drawing.RotateFlipType.Rotate180FlipNone: flip = 0; return Enumerations.CardinalRotation.R180;
                case System.Drawing.RotateFlipType.Rotate270FlipNone: flip = 0; return Enumerations.CardinalRotation.R270;

                case System.Drawing.RotateFlipType.RotateNoneFlipX: flip = 1; return Enumerations.CardinalRotation.None;
                case System.Drawing.RotateFlipType.Rotate270FlipX: flip = 2; return Enumerations.CardinalRotation.R90;

                case System.Drawing.RotateFlipType.Rotate180FlipX: flip = 1; return Enumerations.CardinalRotation.R180;
                case System.Drawing.RotateFlipType.Rotate90FlipX: flip = 2; return Enumerations.CardinalRotation.R270;
            }
        }

        /// <summary>
        /// Builds a RotateFlipType from a rotation and flip code. Flip 3 gives the value 180°
        /// further round with no flip, unknown rotations act as None, and unknown codes act as 0. A
        /// round trip through SplitRotateFlip can return a different pair for the same value: R90
        /// with flip 1 gives Rotate90FlipX, which splits as R270 with flip 2.
        /// </summary>
        public static System.Drawing.RotateFlipType CombineRotateFlip(Enumerations.CardinalRotation amount, int flip) {
            switch (amount) {
                case CardinalRotation.None:
                    switch (flip) {
                        default://flip = 0;
                        case 0: return System.Drawing.RotateFlipType.RotateNoneFlipNone;
                        case 1: return System.Drawing.RotateFlipType.RotateNoneFlipX;
                        case 2: return System.Drawing.RotateFlipType.Rotate180FlipX;
                        case 3: return System.Drawing.RotateFlipType.Rotate180FlipNone;
                    }

                case CardinalRotation.R90:
                    switch (flip) {
                        default://flip = 0;
                        case 0: return System.Drawing.RotateFlipType.Rotate90FlipNone;
                        case 1: return System.Drawing.RotateFlipType.Rotate90FlipX;
                        case 2: return System.Drawing.RotateFlipType.Rotate270FlipX;
                        case 3: return System.Drawing.RotateFlipType.Rotate270FlipNone;
                    }

                case CardinalRotation.R180:
                    switch (flip) {
                        default://flip = 0;
                        case 0: return System.Drawing.RotateFlipType.Rotate180FlipNone;
                        case 1: return System.Drawing.RotateFlipType.Rotate180FlipX;
                        case 2: return System.Drawing.RotateFlipType.RotateNoneFlipX;
                        case 3: return System.Drawing.RotateFlipType.RotateNoneFlipNone;
                    }

                case CardinalRotation.R270:
                    switch (flip) {
                        default://flip = 0;
                        case 0: return System.Drawing.RotateFlipType.Rotate270FlipNone;
                        case 1: return System.Drawing.RotateFlipType.Rotate270FlipX;
                        case 2: return System.Drawing.RotateFlipType.Rotate90FlipX;
                        case 3: return System.Drawing.RotateFlipType.Rotate90FlipNone;
                    }

                default:
                    switch (flip) {
                        default://flip = 0:
                        case 0: return System.Drawing.RotateFlipType.RotateNoneFlipNone;
                        case 1: return System.Drawing.RotateFlipType.RotateNoneFlipX;
                        case 2: return System.Drawing.RotateFlipType.Rotate180FlipX;
                        case 3: return System.Drawing.RotateFlipType.Rotate180FlipNone;
                    }
            }
        }

        /// <summary>
        /// Adds a quarter-turn to an existing RotateFlipType. Angles are summed modulo 360, and a
        /// flip code of 1 or 2 is swapped when the added turn is 90 or 270 but kept for 0 or 180.
        /// Example: RotateNoneFlipX plus R90 splits to None and 1, sums to 90, swaps to flip 2 and
        /// returns Rotate270FlipX.
        /// </summary>
        public static System.Drawing.RotateFlipType Rotate(System.Drawing.RotateFlipType prevRotateFlip,
            Enumerations.CardinalRotation amount) {
            /// check mirror + rotate = opposite direction
            /// http://compsci.ca/v3/viewtopic.php?t=10124
            /// http://stackoverflow.com/questions/2316615/checking-the-orientation-of-a-sequence-of-2d-points-winding-on-a-spiral
            int R90 = 0;
            // None, or any value without a case, adds 0°.
            switch (amount) {
                case Enumerations.CardinalRotation.R90: R90 = 90; break;
                case Enumerations.CardinalRotation.R180: R90 = 180; break;
                case Enumerations.CardinalRotation.R270: R90 = 270; break;
            }

            int flip;
            var prevRotate = SplitRotateFlip(prevRotateFlip, out flip);

            int prevRotateInt = 0;
            switch (prevRotate) {
                case CardinalRotation.None: prevRotateInt = 0; break;
                case CardinalRotation.R90: prevRotateInt = 90; break;
                case CardinalRotation.R180: prevRotateInt = 180; break;
                case CardinalRotation.R270: prevRotateInt = 270; break;
            }

            // Both angles are below 360, so one subtraction keeps the sum within 0..270; for
            // example, 270+270=540 becomes 180.
            int totalAngle = prevRotateInt + R90;
            if (totalAngle >= 360) {
                totalAngle -= 360;
            }

            Enumerations.CardinalRotation newCardinalRotation;
            switch (totalAngle) {
                case 0: newCardinalRotation = CardinalRotation.None; break;
                case 90: newCardinalRotation = CardinalRotation.R90; break;
                case 180: newCardinalRotation = CardinalRotation.R180; break;
                case 270: newCardinalRotation = CardinalRotation.R270; break;
                default: newCardinalRotation = CardinalRotation.None; break;
            }

            // SplitRotateFlip yields only codes 0 to 2, so the default branch below handles code
            // 0.
            var newFlip = flip;

            switch (flip) {
                case 1:
                    switch (amount) {
                        case CardinalRotation.None: newFlip = 1; break;
                        case CardinalRotation.R90: newFlip = 2; break;
                        case CardinalRotation.R180: newFlip = 1; break;
                        case CardinalRotation.R270: newFlip = 2; break;
                    }
                    break;

                case 2:
                    switch (amount) {
                        case CardinalRotation.None: newFlip = 2; break;
                        case CardinalRotation.R90: newFlip = 1; break;
                        case CardinalRotation.R180: newFlip = 2; break;
                        case CardinalRotation.R270: newFlip = 1; break;
                    }
                    break;
                default: //flip = 0;
                    newFlip = 0;
                    break;
            }

            return CombineRotateFlip(newCardinalRotation, newFlip);
        }
    }
}
