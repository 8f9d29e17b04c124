using System;
using System.Security;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.Windows.Forms.Design;
using SolvoTro.IxsaVex;
using SolvoTro.IxsaVex.Charting;
using System.Data.OleDb;
using SolvoTro.GSNet.Charting;
using SolvoTro.IxsaVex.SeriesData;

namespace SolvoTro.IxsaVex.Charting 
{
	/// <summary>
	///    <para>
	///       The IxsaVexChartXpress server control is comprised of two server controls, 
	///       IxsaVex.Charting.GSNetWebChart and
	///       IxsaVex.Charting.IxsaVexChart. The IxsaVex.Charting.GSNetWebChart control is
	///       specifically designed for use within an HTML browser. The IxsaVex.Charting.GalriRexChart is
	///       for general-purpose use, both in Windows Forms and within generic ASP.NET
	///       applications (e.g., mobile Web applications). Both server controls offer basic
	///       chart creation and rendering functionality.
	///    </para>
	/// </summary>
	[
	DefaultProperty("Chart"),
	LicenseProvider(typeof(AlsaBexProvider)),
	Designer(typeof(SolvoTro.IxsaVex.Charting.WinChartDesigner)),
	DesignerSerializer(typeof(SolvoTro.IxsaVex.Charting.WinChartSerializer), typeof(CodeDomSerializer))
	]
	public class GalriRexChart : SolvoTro.GSNet.Charting.WinChartControlBase
	{
		/// <summary>
		/// GalriRexChart constructor
		/// </summary>
		public GalriRexChart() : base()
		{			
		}
	} // end GalriRexChart class

	/// <summary>
	/// Designer for GalriRexChart. It marks the control as in design time and forwards edits of
	/// chart parts to the change service so the designer records them. It also turns the deletion
	/// of the control into the deletion of a chart object selected inside it.
	/// </summary>
	public class WinChartDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		/// <summary>
		/// While true, GetHitTest claims every point for the control.
		/// </summary>
		internal bool enableDragBox = true;

		public WinChartDesigner()
		{}

		/// <summary>
		/// Null member and values report the whole component as changed, rather than one property.
		/// </summary>
		internal void MakeAllPropertiesDirty()
		{
			RaiseComponentChanged(null, null, null);
		}

		/// <summary>
		/// The Designer attribute attaches this designer only to GalriRexChart, and the cast below
		/// depends on that. base.Initialize must run first because Component and GetService rely on
		/// it.
		/// </summary>
		public override void Initialize(System.ComponentModel.IComponent component) 
		{
			base.Initialize(component);
			GalriRexChart ctrl = (GalriRexChart)component;

			// Gives the control a way back to this designer, for example to raise change notices.
			ctrl.InDesignTime = true;
			ctrl.controlDesigner = this;

			IDesignerHost host;
			// The selection and change services are used without null checks, so the host must
			// provide both.
			ISelectionService selectionService = 
				(ISelectionService)GetService(typeof(ISelectionService));
			System.ComponentModel.Design.IComponentChangeService cs = 
				(System.ComponentModel.Design.IComponentChangeService)GetService(typeof(System.ComponentModel.Design.IComponentChangeService));
			host = (IDesignerHost)GetService(typeof(IDesignerHost));

			// Handlers are attached with new delegate instances; Dispose can detach them the same
			// way because delegate removal matches by target and method.
			selectionService.SelectionChanged +=new EventHandler(OnSelectionChanged);	
			cs.ComponentRemoving +=  
				new System.ComponentModel.Design.ComponentEventHandler(OnComponentRemoving);

			// Parts are hooked only if a chart exists now; a chart assigned later is not hooked
			// here.
			if (ctrl.Chart != null)
			{
				ctrl.Chart.Grid.DesignTimeEvent += 
					new PropertyObject.DesignTimeEventHandler(this.HandleDesignTimeEvent);

				ctrl.Chart.ChartTitle.DesignTimeEvent += 
					new PropertyObject.DesignTimeEventHandler(this.HandleDesignTimeEvent);

				ctrl.Chart.Legend.DesignTimeEvent += 
					new PropertyObject.DesignTimeEventHandler(this.HandleDesignTimeEvent);				

				// Annotations present now are hooked one by one; later ones are hooked through
				// HandleAnnotationAddEvent.
				foreach (Annotation anno in ctrl.Chart.AnnotationList)
				{
					anno.DesignTimeEvent += 
						new PropertyObject.DesignTimeEventHandler(this.HandleDesignTimeEvent);				
				}

				ctrl.Chart.AnnotationList.AnnotationAddEvent += 
					new AnnotationCollection.AnnotationAddEventHandler(this.HandleAnnotationAddEvent);
			}
		}

		/// <summary>
		/// Detaches the handlers attached in Initialize. This must happen before base.Dispose,
		/// while Component and the services are still reachable.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			GalriRexChart ctrl = (GalriRexChart)this.Component;

			IDesignerHost host;
			ISelectionService selectionService = 
				(ISelectionService)GetService(typeof(ISelectionService));
			System.ComponentModel.Design.IComponentChangeService cs = 
				(System.ComponentModel.Design.IComponentChangeService)GetService(typeof(System.ComponentModel.Design.IComponentChangeService));
			host = (IDesignerHost)GetService(typeof(IDesignerHost));

			selectionService.SelectionChanged -= new EventHandler(OnSelectionChanged);
			cs.ComponentRemoving -=  
				new System.ComponentModel.Design.ComponentEventHandler(OnComponentRemoving);

			if (ctrl.Chart != null)
			{
				ctrl.Chart.Grid.DesignTimeEvent -= 
					new PropertyObject.DesignTimeEventHandler(this.HandleDesignTimeEvent);

				ctrl.Chart.ChartTitle.DesignTimeEvent -= 
					new PropertyObject.DesignTimeEventHandler(this.HandleDesignTimeEvent);

				ctrl.Chart.Legend.DesignTimeEvent -= 
					new PropertyObject.DesignTimeEventHandler(this.HandleDesignTimeEvent);				

				foreach (Annotation anno in ctrl.Chart.AnnotationList)
				{
					anno.DesignTimeEvent -= 
						new PropertyObject.DesignTimeEventHandler(this.HandleDesignTimeEvent);				
				}
			}

			base.Dispose (disposing);
		}

		/// <summary>
		/// When the control leaves the selection, any chart object selected inside it is cleared.
		/// OnComponentRemoving relies on this, since it acts whenever a chart object is still
		/// selected.
		/// </summary>
		private void OnSelectionChanged(object sender, EventArgs e)
		{
			GalriRexChart ctrl = (GalriRexChart)Component;
			ISelectionService selectionService = 
				(ISelectionService)GetService(typeof(ISelectionService));

			if (!selectionService.GetComponentSelected(ctrl))
				ctrl.UnselectObjects();
		}

		/// <summary>
		/// Every component removal on the design surface reaches this handler, not only removal of
		/// this control. When an object inside the chart is selected, that object is deleted
		/// instead if the chart allows it. The exception is then thrown in both cases, which stops
		/// the control itself from being removed; its message is the text reported for the delete.
		/// </summary>
		private void OnComponentRemoving(object sender, System.ComponentModel.Design.ComponentEventArgs e)
		{
			GalriRexChart ctrl = (GalriRexChart)this.Component;

			if (ctrl.Chart != null && ctrl.Chart.IsVisualObjectSelected())
			{
				string msg = "";

				if (ctrl.Chart.CanDeleteSelectedChartObject())
				{
					ctrl.Chart.DeleteSelectedChartObject();
					msg = "Annotation has been removed.";
				}
				else
				{
					msg = "The selected chart object cannot be deleted.";
				}

				Exception ex = new Exception(msg);
				throw ex;
			}
		}

		/// <summary>
		/// Returning true hands mouse input at that point to the control itself, so chart objects
		/// can be clicked at design time; false leaves the point to the designer. The point is not
		/// examined; only enableDragBox decides.
		/// </summary>
		protected override bool GetHitTest(System.Drawing.Point point) 
		{
			bool retHit = false;

			if (enableDragBox)
			{
				retHit = true;
			}

			return retHit;
		}

        /// <summary>
        /// Reports a part's property edit as a change of this component, so the designer sees the
        /// form as modified and writes the edit into the generated code.
        /// </summary>
        protected void HandleDesignTimeEvent(object sender, DesignTimeEventArgs e) 
		{
            RaiseComponentChanged(e.PropertyDescriptor, e.OldObject, e.NewObject);
		}

		/// <summary>
		/// New annotations follow LockChartObjects: they are not selectable while chart objects are
		/// locked. Removing the handler before adding it keeps one subscription even if the same
		/// annotation is added again, so each edit raises one change notice.
		/// </summary>
		protected void HandleAnnotationAddEvent(object sender, AnnotationAddEventArgs e) 
		{
			GalriRexChart ctrl = (GalriRexChart)this.Component;  

			e.Annotation.IsSelectable = !ctrl.LockChartObjects;

			e.Annotation.DesignTimeEvent -= 
				new PropertyObject.DesignTimeEventHandler(this.HandleDesignTimeEvent);				
			e.Annotation.DesignTimeEvent += 
				new PropertyObject.DesignTimeEventHandler(this.HandleDesignTimeEvent);				
				
		}

	} // end WinChartDesigner class

	/// <summary>
	/// Serializes the chart as code. The standard property code comes from the serializer of the
	/// base type; asking for GalriRexChart's own serializer would return this class again, because
	/// of the DesignerSerializer attribute above. Statements that rebind series components,
	/// recalculate and assign axis label series are then appended.
	/// </summary>
	public class WinChartSerializer : CodeDomSerializer
	{

		/// Deserialize
		public override object Deserialize(
			IDesignerSerializationManager manager, object codeDomObject)
		{
			// Mirrors the base type lookup in Serialize. Any failure returns null.
			object retObj = null;
			try
			{
				CodeDomSerializer baseClassSerializer = 
					(CodeDomSerializer)manager.GetSerializer(
					typeof(GalriRexChart).BaseType, 
					typeof(CodeDomSerializer));

				retObj = baseClassSerializer.Deserialize(
					manager, codeDomObject);
			}
			catch (Exception)
			{}
			return retObj;
		}

		/// Serialize
		public override object Serialize(
			IDesignerSerializationManager manager, object value)
		{
			// GSNetWebChart values arrive here through WebChartSerializer. Every other value is
			// handled as an GalriRexChart.
			bool isWinControl = true;

			if (value is GSNetWebChart)
			{
				isWinControl = false;
			}

			// First get the serializer for this class.
			CodeDomSerializer serializer = null;
			if (isWinControl)
			{
				serializer =  (CodeDomSerializer)manager.GetSerializer(
					typeof(GalriRexChart).BaseType, typeof(CodeDomSerializer));
			}
			else
			{
				serializer =  (CodeDomSerializer)manager.GetSerializer(
					typeof(GSNetWebChart).BaseType, typeof(CodeDomSerializer));
			}

			object statement = null;

			// If base serialization throws, statement stays null, the check below fails and null
			// is returned without any series code.
			try
			{
				statement = serializer.Serialize(manager, value);
			}
			catch (Exception)
			{}

			// dont serialize series properties if chart object is not initialized
			if (isWinControl)
			{
				// Without a chart there are no series to write, so only the base code is returned.
				if (((GalriRexChart)value).Chart == null)
					return statement;
			}
			else
			{
				if (((GSNetWebChart)value).Chart == null)
					return statement;
			}

			try
			{
				// Series code is appended only when the base serializer produced a statement
				// collection; any other result is returned unchanged.
				if (statement is CodeStatementCollection)
				{
					//add any other series properties
					CodeStatementCollection statements = 
						(CodeStatementCollection)statement;
					// Root expression for the control in the generated code; every appended
					// statement starts from it.
					CodeExpression targetObject = base.SerializeToReferenceExpression(manager, value);

					SeriesDrawingCollection sdc = null;
					SolvoTro.IxsaVex.SeriesData.Series labelSeries = null;

					if (isWinControl)
					{
						// Get the some object that we are serializing for
						GalriRexChart chtControl = 
							(GalriRexChart)value;
						
						if (chtControl.Chart != null)
						{
							sdc = chtControl.Chart.SeriesDrawingList;
							OleDBDataProvider oddp = chtControl.Chart.OleDBConnect.OleDBDataProvider;
							labelSeries = 
								chtControl.Chart.Grid.AxisX.LabelSeries;
						}
					}
					else
					{
						// Get the some object that we are serializing for
						GSNetWebChart chtControl = 
							(GSNetWebChart)value;

						if (chtControl.Chart != null)
						{
							sdc = chtControl.Chart.SeriesDrawingList;
							OleDBDataProvider oddp = chtControl.Chart.OleDBConnect.OleDBDataProvider;
							labelSeries = 
								chtControl.Chart.Grid.AxisX.LabelSeries;
						}
					}

					// For each series drawing, one statement per component that has a field
					// source, always in the order X, Y, Z, Angle, Radius, Open, Close, High, Low.
					// Components without a source give null and are skipped. For example, two
					// series where the first has X and Y bound and the second has only Y set to
					// "@randomize" give three statements.
					for(int i = 0; i < sdc.Count; i++)
					{
						SeriesDrawing sd = 
							(SeriesDrawing)sdc[i];
						SolvoTro.IxsaVex.SeriesData.Series series = 
							sd.GetSeries();

						CodeStatement codeState = null;
						codeState = CodeGenSeriesComponent(
							i, SolvoTro.IxsaVex.SeriesData.SeriesComponent.X, 
							"X", series, targetObject);

						if (codeState != null)
							statements.Add(codeState);

						codeState = CodeGenSeriesComponent(
							i, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Y, 
							"Y", series, targetObject);

						if (codeState != null)
							statements.Add(codeState);

						codeState = CodeGenSeriesComponent(
							i, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Z, 
							"Z", series, targetObject);

						if (codeState != null)
							statements.Add(codeState);

						codeState = CodeGenSeriesComponent(
							i, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Angle, 
							"Angle", series, targetObject);

						if (codeState != null)
							statements.Add(codeState);

						codeState = CodeGenSeriesComponent(
							i, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Radius, 
							"Radius", series, targetObject);

						if (codeState != null)
							statements.Add(codeState);

						codeState = CodeGenSeriesComponent(
							i, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Open, 
							"Open", series, targetObject);

						if (codeState != null)
							statements.Add(codeState);

						codeState = CodeGenSeriesComponent(
							i, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Close, 
							"Close", series, targetObject);

						if (codeState != null)
							statements.Add(codeState);

						codeState = CodeGenSeriesComponent(
							i, SolvoTro.IxsaVex.SeriesData.SeriesComponent.High, 
							"High", series, targetObject);

						if (codeState != null)
							statements.Add(codeState);

						codeState = CodeGenSeriesComponent(
							i, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Low, 
							"Low", series, targetObject);

						if (codeState != null)
							statements.Add(codeState);
					} // end for(int i = 0; i < sdc.Count; i++)

					// generate code to reconcile the objects
					// and perform recalc
					CodeExpressionStatement recalcOp = 
						new CodeExpressionStatement();

					// Create expression to call ReconcileDataAndRecalcForCodeGen
					CodePropertyReferenceExpression chartRef = 
						new CodePropertyReferenceExpression (targetObject, "Chart");
					// The recalc call is added after every bind statement, so the generated code
					// binds all series first and then reconciles once. It also comes before the
					// axis label assignments.
					CodeMethodReferenceExpression recalcRef = 
						new CodeMethodReferenceExpression(chartRef, 
						"ReconcileDataAndRecalcForCodeGen");
					CodeMethodInvokeExpression recalcExp = 
						new CodeMethodInvokeExpression();
					recalcExp.Method = recalcRef;

					//We are through...Invoke the expression.
					recalcOp.Expression = recalcExp;

					// Add the statement.
					statements.Add(recalcOp);

					// Generate code for xaxis label property
					try
					{
						// Label code is emitted only when there is at least one series and the X
						// axis has a label series whose label source is a real field name, not
						// "@randomize" or "@userdata" in any case. The generated statements target
						// the series drawing that holds the label series, both for the label binding
						// and for all four axis assignments. This block has its own try so a failure here does not
						// lose the recalc statement already added.
						if (sdc != null && sdc.Count > 0 && labelSeries != null)
						{
							string labelFieldSrc = 
										labelSeries.GetComponentFieldSource(
										SolvoTro.IxsaVex.SeriesData.SeriesComponent.Label);

							if (labelFieldSrc != null && 
								labelFieldSrc.Length > 0 && 
								string.Compare("@randomize", labelFieldSrc.ToLower()) != 0 && 
								string.Compare("@userdata", labelFieldSrc.ToLower()) != 0)
							{
								int labelIndex = 0;
								for (int j = 0; j < sdc.Count; j++)
								{
									if (((SeriesDrawing)sdc[j]).GetSeries() == labelSeries)
									{
										labelIndex = j;
										break;
									}
								}

								CodeStatement codeState = null;
								codeState = CodeGenSeriesComponent(
										labelIndex, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Label, 
										"Label", labelSeries, targetObject);

								if (codeState != null)
									statements.Add(codeState);

								// AxisX + Label
								codeState = CodeGenAxisXComponent (
											labelIndex, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Label, 
											"Label", labelSeries, targetObject, "AxisX");

								if (codeState != null)
									statements.Add(codeState);

								// Axis3DX + Label
								codeState = CodeGenAxisXComponent (
									labelIndex, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Label, 
									"Label", labelSeries, targetObject, "Axis3DX");

								if (codeState != null)
									statements.Add(codeState);

								// AxisRadar + Label
								codeState = CodeGenAxisXComponent (
									labelIndex, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Label, 
									"Label", labelSeries, targetObject, "AxisRadar");

								if (codeState != null)
									statements.Add(codeState);

								// AxisFunnel + Label
								codeState = CodeGenAxisXComponent (
									labelIndex, SolvoTro.IxsaVex.SeriesData.SeriesComponent.Label, 
									"Label", labelSeries, targetObject, "AxisFunnel");

								if (codeState != null)
									statements.Add(codeState);
							}
						}
					}
					catch (Exception)
					{}

					// Only the web subclass gets this call. It is added last, so it runs after
					// recalc and after the label assignments.
					if (this is WebChartSerializer)
					{
						// category labels cache is not consistent
						// after codegen from designer, regen is needed
						CodeExpressionStatement recalcOp2 = 
							new CodeExpressionStatement();

						// Create expression to call this.RegenDesignTimeHtml
						CodeMethodReferenceExpression regenMeth = 
							new CodeMethodReferenceExpression(targetObject, 
							"RegenDesignTimeHtml");
						CodeMethodInvokeExpression regenExp = 
							new CodeMethodInvokeExpression();
						regenExp.Method = regenMeth;
				
						//We are through...Invoke the expression.
						recalcOp2.Expression = regenExp;

						// Add the statement.
						statements.Add(recalcOp2);
					}
				}
			}
			catch (Exception)
			{}

			return statement;
		} // end Serialize() 

		public CodeStatement CodeGenAxisXComponent (
					int seriesIndex, 
					SolvoTro.IxsaVex.SeriesData.SeriesComponent compType, 
					string compTypeString, 
					SolvoTro.IxsaVex.SeriesData.Series series, 
					CodeExpression targetObject, 
					string axisName) 
		{
			//target.AxisX.
			CodeStatement retStat = null;

			try
			{		
				if (series == null)
					return null;

				string fieldSrc = series.GetComponentFieldSource(compType);

				if (fieldSrc == null || fieldSrc.Length == 0)
					return null;

				if (string.Compare("@randomize", fieldSrc.ToLower()) == 0 || 
					string.Compare("@userdata", fieldSrc.ToLower()) == 0)
					return null;

				// target.Chart.Grid.AxisX["i"].LabelSeries
				// = target.Chart.SeriesDrawingList
				// .GetSeriesDrawing("i")
				// .GetSeries();

				CodePropertyReferenceExpression chartRef = 
					new CodePropertyReferenceExpression (targetObject, "Chart");

				CodePropertyReferenceExpression gridRef = 
					new CodePropertyReferenceExpression (chartRef, "Grid");

				CodePropertyReferenceExpression axisXItemComp = 
					new CodePropertyReferenceExpression (gridRef, axisName);

				CodePropertyReferenceExpression drawItemComp = 
					new CodePropertyReferenceExpression (axisXItemComp, "LabelSeries");

				CodePropertyReferenceExpression sdcComp = 
					new CodePropertyReferenceExpression (chartRef, "SeriesDrawingList");

				CodeMethodReferenceExpression getSDRef = 
						new CodeMethodReferenceExpression(
						sdcComp, "GetSeriesDrawing");

				CodeExpression [] param0 = new CodeExpression[1];
				// The index goes into the generated code as a bare name made of its digits, so
				// index 2 reads as GetSeriesDrawing(2) in the form code.
				param0[0] = new CodeVariableReferenceExpression(seriesIndex.ToString());

				CodeMethodInvokeExpression getSDExp = 
					new CodeMethodInvokeExpression(getSDRef, param0);

				CodeMethodReferenceExpression getSeriesRef = 
					new CodeMethodReferenceExpression(
					getSDExp, "GetSeries");
				CodeMethodInvokeExpression getSeriesExp = 
					new CodeMethodInvokeExpression();
				getSeriesExp.Method = getSeriesRef;

				CodeAssignStatement axisxStat = new CodeAssignStatement();
				axisxStat.Left = drawItemComp;
				axisxStat.Right = getSeriesExp;

				retStat = axisxStat;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.ToString());
			}

			return retStat;
		} // end CodeGenAxisXComponent

		public static CodeStatement CodeGenSeriesComponent(
			int seriesIndex, 
			SolvoTro.IxsaVex.SeriesData.SeriesComponent compType, 
			string compTypeString, SolvoTro.IxsaVex.SeriesData.Series series, 
			CodeExpression targetObject) 
		{
			//target.SeriesList.
			CodeStatement retStat = null;

			try
			{	
				// A null series throws here, lands in the catch and gives null.
				string fieldSrc = series.GetComponentFieldSource(compType);

				if (fieldSrc == null || fieldSrc.Length == 0)
					return null;

				// target.Chart.SeriesDrawingList.GetSeriesDrawing("i").GetSeries()
				//      .BindComponent(SeriesComponent.X, 
				//        target.Chart.OleDBConnect.OleDBDataProvider,
				//        fieldSrc);

				CodePropertyReferenceExpression chartRef = 
					new CodePropertyReferenceExpression (targetObject, "Chart");

				CodePropertyReferenceExpression sdcComp = 
					new CodePropertyReferenceExpression (chartRef, "SeriesDrawingList");

				CodeMethodReferenceExpression getSDRef = 
						new CodeMethodReferenceExpression(
							sdcComp, "GetSeriesDrawing");

				CodeExpression [] param0 = new CodeExpression[1];
				// The index is written as its digits, so index 0 generates GetSeriesDrawing(0).
				param0[0] = new CodeVariableReferenceExpression(seriesIndex.ToString());
				
				CodeMethodInvokeExpression getSDExp = 
					new CodeMethodInvokeExpression(getSDRef, param0);

				CodeMethodReferenceExpression getSeriesRef = 
					new CodeMethodReferenceExpression(
						getSDExp, "GetSeries");
				CodeMethodInvokeExpression getSeriesExp = 
					new CodeMethodInvokeExpression();
				getSeriesExp.Method = getSeriesRef;

				CodeExpressionStatement seriesComp = 
					new CodeExpressionStatement();

				if (string.Compare("@randomize", fieldSrc.ToLower()) == 0)
				{
					CodeMethodReferenceExpression addRandomRef = 
						new CodeMethodReferenceExpression(getSeriesExp, 
						"Randomize");
					CodeExpression[] paramArray = new CodeExpression[2];
					paramArray[0] = 
						new CodeFieldReferenceExpression(new 
						CodeTypeReferenceExpression(typeof(SolvoTro.IxsaVex.SeriesData.SeriesComponent)), 
						compTypeString);
					// Generated code always asks for 5 random points, e.g.
					// Randomize(SeriesComponent.Y, 5), whatever count was shown at design time.
					int numOfPoints = 5;
					paramArray[1] = new CodePrimitiveExpression(numOfPoints);

					CodeMethodInvokeExpression addRandomExp = 
						new CodeMethodInvokeExpression(addRandomRef, paramArray);

					seriesComp.Expression = addRandomExp;
				}
				else
				{
					CodeMethodReferenceExpression bindDataRef = 
						new CodeMethodReferenceExpression(getSeriesExp, "BindComponent");

					CodeExpression[] paramArray = new CodeExpression[3];

					paramArray[0] = 
						new CodeFieldReferenceExpression(
						new CodeTypeReferenceExpression(typeof(SolvoTro.IxsaVex.SeriesData.SeriesComponent)),
						compTypeString);
					CodePropertyReferenceExpression oleDBConnectRef = 
						new CodePropertyReferenceExpression(chartRef, "OleDBConnect");
					CodePropertyReferenceExpression oleDBDataProviderRef = 
						new CodePropertyReferenceExpression(
						oleDBConnectRef, "OleDBDataProvider");

					paramArray[1] = oleDBDataProviderRef;
					// The field name is emitted as a string literal, so the binding is resolved by
					// name when the form code runs.
					paramArray[2] = new CodePrimitiveExpression(fieldSrc);

					CodeMethodInvokeExpression bindDataExp = 
						new CodeMethodInvokeExpression(bindDataRef, paramArray);

					seriesComp.Expression = bindDataExp;
				}

				retStat = seriesComp;
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.ToString());
			}

			return retStat;
		} // end CodeGenSeriesComponent

	} // end WinChartSerializer class

	/// <summary>
	/// Serialize is inherited unchanged; being this type is what adds the RegenDesignTimeHtml call
	/// in it. Deserialize uses the serializer of GSNetWebChart's base type instead.
	/// </summary>
	public class WebChartSerializer : WinChartSerializer
	{

		/// Deserialize
		public override object Deserialize(
			IDesignerSerializationManager manager, object codeDomObject)
		{
			// Any failure in base deserialization returns null.
			object retObj = null;

			try
			{
				CodeDomSerializer baseClassSerializer = 
					(CodeDomSerializer)manager.GetSerializer(
					typeof(GSNetWebChart).BaseType, 
					typeof(CodeDomSerializer));

				retObj = baseClassSerializer.Deserialize(
					manager, codeDomObject);
			}
			catch (Exception)
			{}

			return retObj;
		}
	} // end WebChartSerializer class 

} // end namespace SolvoTro.IxsaVex.Charting
