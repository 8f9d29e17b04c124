using System.Drawing;

namespace InspectionManagerLib.Registrations
{
    // Registrations the parameter library names in its containment attributes only; nothing in
    // this tree creates them, so they stay abstract.

    /// <summary>Registration by template matching.</summary>
    public abstract class TemplateMatchRegistration : RegistrationBase
    {
        protected TemplateMatchRegistration() { }
        protected TemplateMatchRegistration(TemplateMatchRegistration src) : base(src) { }
        protected TemplateMatchRegistration(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Registration on a barcode.</summary>
    public abstract class BarcodeRegistration : RegistrationBase
    {
        protected BarcodeRegistration() { }
        protected BarcodeRegistration(BarcodeRegistration src) : base(src) { }
        protected BarcodeRegistration(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }
}
