#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using System.ComponentModel.Design;
using System.Collections;

using Dart.PowerWEB.LiveControls;

using SolvoTro.GSNet;
using SolvoTro.IxsaVex.SeriesData;
using SolvoTro.IxsaVex.Charting;

#endregion

namespace SolvoTro.GSNet.Charting
{
  #region LiveWebChartSerializer implementation
  
  // Handles the Code serialization for the LiveWebChart pseudo-control.
  //=====================================================================
  public class LiveWebChartSerializer : CodeDomSerializer
  {
    //-------------------------------------------------------------------
    public override object Deserialize(IDesignerSerializationManager pManager,
                                       object codeDomObject)
    {
      object result = null;
      try
      {
        CodeDomSerializer codeDomSerializer = (CodeDomSerializer)pManager.GetSerializer(typeof(LiveGSNetWebChart).BaseType, typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer));
        result = codeDomSerializer.Deserialize(pManager, codeDomObject);
      }
      catch (Exception)
      {
      }
      return result;
    }

    //-------------------------------------------------------------------
    public override object Serialize(IDesignerSerializationManager pManager,
                                     object pValue)
    {
      CodeDomSerializer baseSerializer = null;
      // Gets the default CodeDomSerializer for the chart's base type.
      baseSerializer = (CodeDomSerializer)pManager.GetSerializer(typeof(LiveGSNetWebChart).BaseType,
                                                                 typeof(CodeDomSerializer));

      object codeObject = null;

      try
      {
        // Serializes the Control normally, producing all of the code for its properties.
        codeObject = baseSerializer.Serialize(pManager, pValue);
      }
      catch (Exception)
      {
      }
      LiveGSNetWebChart theLiveChart = (LiveGSNetWebChart)pValue;
      if (theLiveChart.Chart == null)
      { // All serialization relies on having a Chart instantiated
        return codeObject;
      }
      
      // Custom code, to add methods and properties is below.
      try
      {
        if (codeObject is CodeStatementCollection)
        {
          CodeStatementCollection statements = (CodeStatementCollection)codeObject;

          CodeExpression LiveChartRef = SerializeToReferenceExpression(pManager, pValue);

          SeriesDrawingCollection theCharts=null;
          LiveGSNetWebChart theLiveWebChart = (LiveGSNetWebChart)pValue;
          if (theLiveWebChart.Chart != null)
          {
            theCharts = theLiveWebChart.Chart.SeriesDrawingList;
            OleDBDataProvider oleDBDataProvider = theLiveWebChart.Chart.OleDBConnect.OleDBDataProvider;
          }

          for(int i=0; i<theCharts.Count; i++)
          {
            SeriesDrawing theSD = (SeriesDrawing)theCharts[i];
            Series theSeries = theSD.GetSeries();
 
            CodeStatement theCodeStatement = null;
            theCodeStatement = WinChartSerializer.CodeGenSeriesComponent(i, SeriesComponent.X, "X", theSeries, LiveChartRef);
            if (theCodeStatement != null)
              statements.Add(theCodeStatement);

            theCodeStatement = WinChartSerializer.CodeGenSeriesComponent(i, SeriesComponent.Y, "Y", theSeries, LiveChartRef);
            if (theCodeStatement != null)
              statements.Add(theCodeStatement);

            theCodeStatement = WinChartSerializer.CodeGenSeriesComponent(i, SeriesComponent.Z, "Z", theSeries, LiveChartRef);
            if (theCodeStatement != null)
              statements.Add(theCodeStatement);

            theCodeStatement = WinChartSerializer.CodeGenSeriesComponent(i, SeriesComponent.Angle, "Angle", theSeries, LiveChartRef);
            if (theCodeStatement != null)
              statements.Add(theCodeStatement);

            theCodeStatement = WinChartSerializer.CodeGenSeriesComponent(i, SeriesComponent.Radius, "Radius", theSeries, LiveChartRef);
            if (theCodeStatement != null)
              statements.Add(theCodeStatement);

            theCodeStatement = WinChartSerializer.CodeGenSeriesComponent(i, SeriesComponent.Open, "Open", theSeries, LiveChartRef);
            if (theCodeStatement != null)
              statements.Add(theCodeStatement);

            theCodeStatement = WinChartSerializer.CodeGenSeriesComponent(i, SeriesComponent.Close, "Close", theSeries, LiveChartRef);
            if (theCodeStatement != null)
              statements.Add(theCodeStatement);

            theCodeStatement = WinChartSerializer.CodeGenSeriesComponent(i, SeriesComponent.High, "High", theSeries, LiveChartRef);
            if (theCodeStatement != null)
              statements.Add(theCodeStatement);

            theCodeStatement = WinChartSerializer.CodeGenSeriesComponent(i, SeriesComponent.Low, "Low", theSeries, LiveChartRef);
            if (theCodeStatement != null)
              statements.Add(theCodeStatement);
          }

          // recalc after code gen
          CodeExpressionStatement recalcStmnt = new CodeExpressionStatement();
          CodePropertyReferenceExpression chartPropExpr = new CodePropertyReferenceExpression(LiveChartRef,"Chart");
          CodeMethodReferenceExpression fname2 = new CodeMethodReferenceExpression(chartPropExpr, "ReconcileDataAndRecalcForCodeGen");
          CodeMethodInvokeExpression call2 = new CodeMethodInvokeExpression();
          call2.Method = fname2;
          recalcStmnt.Expression = call2;
          statements.Add(recalcStmnt);

          CodeExpressionStatement RegenDesignTime = new CodeExpressionStatement();
          CodeMethodReferenceExpression fname3 = new CodeMethodReferenceExpression(LiveChartRef, "RegenDesignTimeHtml");
          CodeMethodInvokeExpression call3 = new CodeMethodInvokeExpression();
          call3.Method = fname3;
          RegenDesignTime.Expression = call3;
          statements.Add(RegenDesignTime);
        }
      }
      catch(Exception)
      {
      }
      return codeObject;
    }
  }
  #endregion

  #region PropertyGridUITypeEditor implementation
  public class PropertyGridUITypeEditor : UITypeEditor
  {
    private IWindowsFormsEditorService fEdSvc = null;

    //-------------------------------------------------------------------
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext pContext)
    {
      if ((pContext != null) && (pContext.Instance != null))
        return UITypeEditorEditStyle.Modal;

      return base.GetEditStyle(pContext);
    }

    //-------------------------------------------------------------------
    public override object EditValue(ITypeDescriptorContext pContext, IServiceProvider pProvider, object pValue)
    {
      if ((pContext != null)  && (pContext.Instance != null) && (pProvider != null))
      {
        try
        {
          fEdSvc = (IWindowsFormsEditorService)pProvider.GetService(typeof(IWindowsFormsEditorService));
          if (fEdSvc != null)
          {
            PropertyGridForm PGFrom = new PropertyGridForm();
            PGFrom.Text = string.Format(PGFrom.Text, pContext.PropertyDescriptor.Name, pValue.GetType().Name);
            PGFrom.propertyGrid1.SelectedObject = pValue;
            PGFrom.context = pContext;
            pContext.OnComponentChanging();
            if (PGFrom.ShowDialog()== DialogResult.OK)
            {
              pValue = PGFrom.propertyGrid1.SelectedObject;
              pContext.OnComponentChanged();
            }
          }
        }
        finally
        {
          fEdSvc = null;
        }
      }
      return pValue;
    }
  }
  #endregion

  #region PropertyGridTypeConverter implementation
  public class PropertyGridTypeConverter : TypeConverter
  {
    //-------------------------------------------------------------------
    public override object ConvertTo(ITypeDescriptorContext pContext, CultureInfo pCulture, object pValue, System.Type pDestinationType)
    {
      if (pDestinationType == typeof(string))
        return "Click here to edit";

      return base.ConvertTo(pContext, pCulture, pValue, pDestinationType);
    }
  }
  #endregion

  #region WebChartControlDesigner implementation
  #region Summary
  /// <summary>
  /// ControlDesigner for LiveWebChart
  /// </summary>
  #endregion
  public class WebChartControlDesigner : System.Web.UI.Design.ControlDesigner
  {
    #region OnChartWizard implementation
    #region Summary
    /// <summary>
    /// Event handlers for chart designer wizard
    /// </summary>
    #endregion
    private void OnChartWizard(object sender, EventArgs e)
    {
      try
      {
        // open chart start up designer
        GSNetWebChart theChart = (GSNetWebChart)Component;
        using (SolvoTro.GSNet.Designer.GSNetWizard frm = new SolvoTro.GSNet.Designer.GSNetWizard(theChart.Chart))
        {
          if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
          {
            // regenerate html
            RaiseComponentChanged(null, null, null);
          }
        }
      }
#if DEBUG
      catch(System.IO.FileNotFoundException fioe)
      {
        if (fioe.FileName.Substring(0, "GSNetWizard".Length).ToUpper() == "GSNetWizard".ToUpper())
        {
          MessageBox.Show(@"Use setup to install GSNetWizard to this machine.", "Error");
        }
        if (fioe.FileName.Substring(0, "VBChartWizard".Length).ToUpper() == "VBChartWizard".ToUpper())
        {
          MessageBox.Show(@"Manually copy VBChartWizard.dll from QRC --> Charting --> GSNeTWeb --> Designer --> utils --> Bin, to this GSNeT QRC directory", "Error");
        }
      }
#endif
      catch(Exception ex)
 	    {
#if DEBUG
        MessageBox.Show(ex.Message,ex.GetType().Name);
#endif
      }
    }
    #endregion
    #region OnTemplateSelector implementation
    private void OnTemplateSelector(object sender, EventArgs e)
    {
      GSNetWebChart theChart = (GSNetWebChart)Component;
      using (SolvoTro.IxsaVex.Designer.ChartTemplateSelector frm = new SolvoTro.IxsaVex.Designer.ChartTemplateSelector(theChart.Chart))
      {
        if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
        {
          // regenerate html
          RaiseComponentChanged(null, null, null);
        }
      }
    }
    #endregion
    #region OnLayoutDesigner implementation
    private void OnLayoutDesigner(object sender, EventArgs e)
    {
      GSNetWebChart theChart = (GSNetWebChart)Component;
      using (SolvoTro.IxsaVex.Designer.ChartLayoutDesigner frm = new SolvoTro.IxsaVex.Designer.ChartLayoutDesigner(theChart.Chart))
      {
        if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
        {
          // regenerate html
          RaiseComponentChanged(null, null, null);
        }
      }
    }
    #endregion
    #region OnStyleDesigner implementation
    private void OnStyleDesigner(object sender, EventArgs e)
    {
      GSNetWebChart theChart = (GSNetWebChart)Component;
      using (SolvoTro.GSNet.Designer.ChartStyleDesigner frm = new Designer.ChartStyleDesigner(theChart.Chart))
      {
        if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
        {
          // regenerate html
          RaiseComponentChanged(null, null, null);
        }
      }
    }
    #endregion
    #region OnChartDesigner implementation
    private void OnChartDesigner(object sender, EventArgs e)
    {
      GSNetWebChart theChart = (GSNetWebChart)Component;
      using (SolvoTro.GSNet.Designer.ChartStartupDesigner frm = new Designer.ChartStartupDesigner(theChart.Chart))
      {
        if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
        {
          // regenerate html
          RaiseComponentChanged(null, null, null);
        }
      }
    }
    #endregion
    #region Verbs
    #region Description
    /// LiveGSNetWebChart has 5 Verbs - each opens a designer for laying out the chart
    #endregion
    public override DesignerVerbCollection Verbs 
    { 
      get 
      { 
        DesignerVerb[] theDesignerVerbs = new DesignerVerb[]{
          new DesignerVerb("Chart Wizard...", new EventHandler(OnChartWizard)),
          new DesignerVerb("Chart Designer...", new EventHandler(OnChartDesigner)),
          new DesignerVerb("Layout Designer...", new EventHandler(OnLayoutDesigner)),
          new DesignerVerb("Style Designer...", new EventHandler(OnStyleDesigner)),
          new DesignerVerb("Chart Template Selector...", new EventHandler(OnTemplateSelector)),
        };
        return new DesignerVerbCollection(theDesignerVerbs);
      } 
    } 
    #endregion

    #region Initialize implementation
    #region Description
    /// Some initialization has to be done manually - I need full acess to the Designer from the GSNetWebChart in color selection and file selection
    /// Besides this requires a few lines of code that are not generated by the Live Controls.
    #endregion
    public override void Initialize(IComponent component)
    {
      base.Initialize(component);

      GSNetWebChart theChart = ((GSNetWebChart)Component);
      theChart.InDesignTime = true;
      theChart.controlDesigner = this;
    }
    #endregion
    #region PostFilterProperties implementation
    #region Description
    /// Add a chart designer wizard to the property designer.  
    /// After setting the chart all values can be modified in the property designer.
    #endregion
    protected override void PostFilterProperties(IDictionary properties)
    {
      // Remove desginer properties we don't expose through Live Graphics
      properties.Remove("BackColor");
      properties.Remove("BorderColor");
      properties.Remove("BorderStyle");
      properties.Remove("BorderWidth");
      properties.Remove("Font");
      properties.Remove("CssClass");
      properties.Remove("ForeColor");

      base.PostFilterProperties(properties);
      if (((GSNetWebChart)Component).CheckForFirstTimeChartStartup())
      {
          RaiseComponentChanged(null, null, null);
      }
    }
    #endregion
    #region GetDesignTimeHtml implementation
    #region Description
    /// Standard ControlDesigner GetDesignTimeHtml(). Returns the custom HTML representing the control.
    #endregion
    public override string GetDesignTimeHtml()
    {
      GSNetWebChart theWebChart = (GSNetWebChart)(Component);
      if (theWebChart.theChart == null)
      {
        return "Unlicensed copy of GSNetWebChart!";
      }
      else
      {
        return base.GetDesignTimeHtml();
      }
    }
    #endregion
  }
  #endregion
}
