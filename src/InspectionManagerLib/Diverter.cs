/*
 * Holds the product a diverter is currently set to, as a number and a description. Diverter
 * creates an empty one in its constructor and exposes it through a property that carries the same
 * PSerialization attributes as the product's fields. A new Diverter therefore starts with a
 * product, not null, until a caller assigns something else.
 */
using System;

namespace InspectionManagerLib
{
    /// <summary>
    /// Summary description for DiverterCurrentProduct.
    /// </summary>
    public class DiverterCurrentProduct
    {
        [PSerialization.Attributes.PSerializedAs("Number")]
        [PSerialization.Attributes.PSerializable()]
        public Int32 Number;
        [PSerialization.Attributes.PSerializedAs("Description")]
        [PSerialization.Attributes.PSerializable()]
        public String Description;

        /// <summary>
        /// Starts at number zero with an empty string, so a fresh product never has a null
        /// description.
        /// </summary>
        public DiverterCurrentProduct()
        {
            Number = 0;
            Description = "";
        }
    }


    /// <summary>
    /// Summary description for Diverter.
    /// </summary>
    public class Diverter
    {
        DiverterCurrentProduct m_CurrentProduct;
        [PSerialization.Attributes.PSerializedAs("CurrentProduct")]
        [PSerialization.Attributes.PSerializable()]
        public DiverterCurrentProduct CurrentProduct
        {
            get { return m_CurrentProduct; }
            // Accepts null, so CurrentProduct can become null after construction despite the
            // constructor's default.
            set { m_CurrentProduct = value; }
        }

        public Diverter()
        {
            m_CurrentProduct = new DiverterCurrentProduct();
        }
    }
}
