using System;
using System.Drawing;
using SolvoTro.IxsaVex.Engine3D;

namespace SolvoTro.GSNet.Engine3D
{
	/// <summary>
	/// The base class for all 3D objects. Must satisfy the Comparable interface
	/// so the owner can sort the objects by distance from the camera (depth sort).
	/// </summary>
	public abstract class Fig3D : IComparable
	{
		internal Pt3D  originPoint;
		internal float distanceSquaredCop;
		internal object owner = null;

		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////
		// constructors ////////////////////////////////////////////////////////////
		public Fig3D(object owner, Pt3D originPoint)
		{
			this.owner = owner;
			this.originPoint = originPoint;
		}

		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////
		// public methods //////////////////////////////////////////////////////////
		public abstract void FlipXY();
		public abstract void FlipXYWithXDown(float xExtentAdj);
		public abstract void Translate(ref Pt3D ptTranslation);
		public abstract void ResolveTransform(Transform3D transformer);
		/// <summary>
		/// Implementations return the value the owner is expected to store through
		/// TrackDistanceSquaredCop before sorting, since CompareTo reads only the tracked field.
		/// </summary>
		public abstract float CalculateDistanceSquaredCopMinimum(Transform3D transformer);
		public abstract void Render(System.Drawing.Graphics g);
		public abstract void WriteImageMap(object appContext);

		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////
		// get methods /////////////////////////////////////////////////////////////
		public Pt3D GetOrigin()
		{
			return originPoint;
		}

		public object GetOwner()
		{
			return owner;
		}

		public virtual float GetWidth()
		{
			return 0f;
		}

		public virtual float GetHeight()
		{
			return 0f;
		}

		public virtual float GetDepth()
		{
			return 0f;
		}
		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////
		// distance squared methods ////////////////////////////////////////////////
		public void TrackDistanceSquaredCop(float distanceSquaredCop)
		{
			this.distanceSquaredCop = distanceSquaredCop;
		}

		/// <summary>
		/// Compare with other objects based on distance squared from
		/// COP to farthest point in the object.
		/// </summary>
		/// <param name="o"></param>
		/// <returns></returns>
		public int CompareTo(object o)
		{
			int ret;
			// Sort order is descending by distance, so the farthest object comes first and nearer
			// objects are painted over it. A non-Fig3D argument throws InvalidCastException.
			if (this.distanceSquaredCop < ((Fig3D)o).distanceSquaredCop)
				ret = 1;
			else if (this.distanceSquaredCop > ((Fig3D)o).distanceSquaredCop)
				ret = -1;
			else
				ret = 0;
			return ret;
		}

		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////
		// hit test methods ////////////////////////////////////////////////////////
		public virtual HitResult3D HitTest(ref System.Drawing.PointF ptTest)
		{
			// The base figure reports no hit; callers must handle a null result.
			return null;
		}

		////////////////////////////////////////////////////////////////////////////
		////////////////////////////////////////////////////////////////////////////
		// rendering decorator methods /////////////////////////////////////////////
		protected void RenderSurfaceDecorationDriver(System.Drawing.Graphics g,
			Surface surface, Side side, Transform3D transformer,
			StepRules[] stepRules)
		{
			// Each rule set is rendered in full, one after another, in array order.
			for (int ii = 0; ii < stepRules.Length; ++ii)
			{
				this.RenderSurfaceDecoration(g, surface, side, transformer, 
					stepRules[ii]);
			}
		}

		/// <summary>
		/// Tick marks are calculated and located on the cage or hugging object.
		/// </summary>
		protected void RenderSurfaceDecoration(System.Drawing.Graphics g, 
			Surface surface, Side side, Transform3D transformer, 
			StepRules stepRules)
		{
			// The owner must implement IStep or this cast throws InvalidCastException.
			IStep stepper = (IStep)this.owner;
			bool ascending = true;
			// establish if ticks are rising to the axis maximum or falling back to minimum
			switch (stepRules.AxisOrientationStep)
			{
				case AxisOrientation.xAxis:
					// Direction is taken from the world coordinates, not the sign of Interval, so
					// the loop test below matches the way the point actually moves.
					ascending = (stepRules.CutoffPoint.X >= stepRules.FirstPoint.X);
					break;
				case AxisOrientation.yAxis:
					ascending = (stepRules.CutoffPoint.Y >= stepRules.FirstPoint.Y);
					break;
				case AxisOrientation.zAxis:
					ascending = (stepRules.CutoffPoint.Z >= stepRules.FirstPoint.Z);
					break;
			}

			double stValFirst = stepRules.ValFirst;
			Pt3D ptStepFirst = stepRules.FirstPoint;
			Pt3D ptStepFirstParallel = ptStepFirst;

			// NaN marks that no previous major tick exists yet, so the first pass draws no minor
			// ticks.
			double minValStep = double.NaN;
			Pt3D ptMinStep = new Pt3D(float.NaN);
			Pt3D ptMinStepParallel = new Pt3D(float.NaN);

			bool stepContinue = true;
			while (stepContinue == true)
			{
				// Minor ticks are drawn between the previous major tick and the current one, so
				// they lag one pass behind the major ticks.
				if (!double.IsNaN(minValStep) && !ptMinStep.IsEmpty() && 
					!ptMinStepParallel.IsEmpty())
				{
					this.RenderMinorDecorations(stepper, g, surface, side, 
						transformer, stepRules, minValStep, stValFirst, ptMinStep,
						ptStepFirst, ptMinStepParallel, ptStepFirstParallel);
				}
				// set up the next "parallel" 3D world coordinate
				ptStepFirstParallel = ptStepFirst;

				switch (stepRules.AxisOrientationParallel)
				{
					case AxisOrientation.xAxis:
						ptStepFirstParallel.X += stepRules.ParallelOffset;
						break;
					case AxisOrientation.yAxis:
						ptStepFirstParallel.Y += stepRules.ParallelOffset;
						break;
					case AxisOrientation.zAxis:
						ptStepFirstParallel.Z += stepRules.ParallelOffset;
						break;
				}

				System.Drawing.PointF ptVrc2d;
				transformer.TransformWC3DToVRC2d(ref ptStepFirst, out ptVrc2d);

				// transformer the "parallel" 3D world coordinate
				System.Drawing.PointF ptVrc2dParallel;
				transformer.TransformWC3DToVRC2d(ref ptStepFirstParallel, 
					out ptVrc2dParallel);

				// procecss the major tick mark on the infinite line
				stepper.ProcessStep(g, surface, side, stepRules.AxisOrientationStep,
					stValFirst, ref ptVrc2d, ref ptVrc2dParallel);

				// The current tick is saved as the lower bound for the minor ticks drawn on the
				// next pass.
				minValStep = stValFirst;
				ptMinStep = ptStepFirst;
				ptMinStepParallel = ptStepFirstParallel;
				float stepTest = 0f;
				// set up the next tick mark point
				stValFirst += Math.Abs(stepRules.Interval);
				switch (stepRules.AxisOrientationStep)
				{
					case AxisOrientation.xAxis:
						ptStepFirst.X += stepRules.Interval;
						stepTest = stepRules.CutoffPoint.X - ptStepFirst.X;
						break;
					case AxisOrientation.yAxis:
						ptStepFirst.Y += stepRules.Interval;
						stepTest = stepRules.CutoffPoint.Y - ptStepFirst.Y;
						break;
					case AxisOrientation.zAxis:
						ptStepFirst.Z += stepRules.Interval;
						stepTest = stepRules.CutoffPoint.Z - ptStepFirst.Z;
						break;
				}
				// condition for finding the boundary of the hugging plane as tick marks 
				// continue
				if (ascending)
					stepContinue = (stepTest >= 0f)?true:false;
				else
					stepContinue = (stepTest <= 0f)?true:false;
			}
		}

		protected void RenderMinorDecorations(IStep step, 
			System.Drawing.Graphics g, Surface surface, Side side, 
			Transform3D transformer, StepRules stepRules, 
			double minValStep, double maxValStep,
			Pt3D minPtStep, Pt3D maxPtStep, Pt3D minPtStepParallel,
			Pt3D maxPtStepParallel)
		{
			// A zero interval would never advance valMinor, so this return also prevents an
			// endless loop.
			if (stepRules.MinorInterval == 0f || stepRules.MinorTicks == 0) 
				return;

			double valMinor = minValStep;
			Pt3D  ptMinorStep = minPtStep;
			Pt3D  ptMinorStepParallel = minPtStepParallel;

			float parallelOffsetAdjustment = 0f;
			if (this.owner.GetType() == typeof(SolvoTro.IxsaVex.Charting.Marker3DCageHugged))
			{
				// since the minor tick mark lines originate on the inside of the cage
				// plane, the "parallel" 3d world coordinate is adjusted outward by
				// the full ParallelOffset adjustment
				parallelOffsetAdjustment = stepRules.ParallelOffset;
				// For the hugged owner, minor marks are grid lines only and are skipped when those
				// are off.
				if (stepRules.MinorGridLinesOn == false)
					return;
			}
			else if (this.owner.GetType() == typeof(SolvoTro.IxsaVex.Charting.Marker3DCageHugger))
			{
				// since the minor tick mark lines originate on the outside of the cage
				// plane and then proceed inward in the same plane, the "parallel" 
				// 3d world coordinate is adjusted outward by 1/2 the ParallelOffset adjustment
				parallelOffsetAdjustment = stepRules.ParallelOffset * 0.5f;
			}
			// Interior minor ticks only: values equal to either major tick are skipped because the
			// major pass already drew them. Floating-point steps may miss equality and draw one
			// extra tick at a bound.
			while (valMinor < maxValStep)
			{
				if (valMinor != minValStep && valMinor != maxValStep)
				{
					// transform the world coordinate to an x.y image world
					System.Drawing.PointF ptVrc2dMinor;
					transformer.TransformWC3DToVRC2d(ref ptMinorStep, out ptVrc2dMinor);
					// transformer the "parallel" 3D world corrdinate
					System.Drawing.PointF ptVrc2dMinorParallel;
					transformer.TransformWC3DToVRC2d(ref ptMinorStepParallel, 
						out ptVrc2dMinorParallel);

					step.ProcessMinorStep(g, surface, side, 
						stepRules.AxisOrientationStep, valMinor, 
						ref ptVrc2dMinor, ref ptVrc2dMinorParallel);
				}
				valMinor += Math.Abs(stepRules.MinorInterval);

				switch (stepRules.AxisOrientationStep)
				{
					case AxisOrientation.xAxis:
						ptMinorStep.X += stepRules.MinorInterval;
						break;
					case AxisOrientation.yAxis:
						ptMinorStep.Y += stepRules.MinorInterval;
						break;
					case AxisOrientation.zAxis:
						ptMinorStep.Z += stepRules.MinorInterval;
						break;
				}
				// The first minor point uses the caller's parallel point; every later point is
				// rebuilt with this owner-specific offset.
				ptMinorStepParallel = ptMinorStep;
				switch (stepRules.AxisOrientationParallel)
				{
					case AxisOrientation.xAxis:
						ptMinorStepParallel.X += parallelOffsetAdjustment;
						break;
					case AxisOrientation.yAxis:
						ptMinorStepParallel.Y += parallelOffsetAdjustment;
						break;
					case AxisOrientation.zAxis:
						ptMinorStepParallel.Z += parallelOffsetAdjustment;
						break;
				}
			}
		}
	}
}
