/*
 * Walks a compiled XML schema object model recursively: a complex type hands its particle on, a
 * sequence visits each of its items, and each element leads either back to a complex type or to
 * the simple-type hook. The same parentString is passed unchanged down every level. Subclasses
 * collect data by overriding the element and simple-type methods. Unsupported constructs print a
 * message to the console and then throw NotImplementedException.
 */
using System;
using System.Globalization;
using System.Xml.Schema;

namespace Agilent.MassSpectrometry.DataAnalysis
{
/// <summary>
/// Base class for reading info from an xsd.
/// </summary>
public abstract class SchemaReaderBase : DisposableBase
	{
    
	/// <summary>
	/// Releases the resources held by the base class.
	/// </summary>
	protected override void Cleanup()
		{
		base.Cleanup();
		}

    protected void ReadXmlSchemaComplexType(string parentString, XmlSchemaComplexType complexType)
      {
      // Types built from simpleContent or complexContent are rejected. A type with neither content
      // model nor particle, such as an empty type, also throws.
      if (complexType.ContentModel != null)
        {
        Console.WriteLine(Resources.SchemaComplexTypeNotImplemented);
        throw new NotImplementedException();
        }
      else if (complexType.Particle != null)
        {
        ReadXmlSchemaParticle(parentString, complexType.Particle);
        }
      else
        {
        var resStr = string.Format(CultureInfo.CurrentUICulture, Resources.Err_NotImplemented, string.Empty);
        Console.WriteLine(resStr);
        throw new NotImplementedException();
        }
      }

    protected void ReadXmlSchemaParticle(string parentString, XmlSchemaParticle particle)
      {
      if (particle is XmlSchemaElement)
        {
        ReadXmlSchemaElement(parentString, (XmlSchemaElement)particle);
        }
      else if (particle is XmlSchemaSequence)
        {
        // Items are visited in schema order, and nested sequences are handled by recursion. A
        // choice or all group reaches the throw below.
        foreach (XmlSchemaParticle xsoParticle in ((XmlSchemaSequence)particle).Items)
          {
          ReadXmlSchemaParticle(parentString, xsoParticle);
          }
        }
      else
        {
        Console.WriteLine("Not Implemented for this type: {0}", particle.ToString());
        throw new NotImplementedException(particle.ToString());
        }
      }

    protected virtual void ReadXmlSchemaElement(string parentString, XmlSchemaElement element)
      {
      // An inline anonymous type is checked first, and only a complex one is supported there.
      // ElementSchemaType is filled in by schema compilation.
      if (element.SchemaType != null)
        {
        if (element.SchemaType is XmlSchemaComplexType)
          {
          ReadXmlSchemaComplexType(parentString, (XmlSchemaComplexType)element.SchemaType);
          }
        else
          {
          Console.WriteLine("Not Implemented for the simple type");
          throw new NotImplementedException("simple type");
          }
        }
      else if (element.ElementSchemaType is XmlSchemaSimpleType)
        {
        ReadSchemaSimpleType(parentString, element);
        }
      else if (element.ElementSchemaType is XmlSchemaComplexType)
        {
        ReadXmlSchemaComplexType(parentString, (XmlSchemaComplexType)element.ElementSchemaType);
        }
      }

    /// <summary>
    /// Does nothing by default.
    /// </summary>
    protected virtual void ReadSchemaSimpleType(string parentString, XmlSchemaElement element)
      {
      }
		}
}
