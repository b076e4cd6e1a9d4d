/*
 * Builds a coloured tiling pattern from a TextureBrush and an image object. The dictionary holds
 * the brush transform as the pattern matrix, resources that reference the image, and tile steps.
 * The stream draws the image scaled to one tile.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace JalvoRia.PDF.Objects
{
  public class PatternObject : StreamObject
  {
    private System.Drawing.TextureBrush _brush;

    #region Constructors

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _name;

    internal PatternObject() { }

    internal PatternObject(System.Drawing.TextureBrush brush, ImageObject brushImage, short dpi)
      : this()
    {
      _brush = brush;

      // The transform's six elements, in a b c d e f order, map pattern space into the space where
      // the pattern is painted.
      ArrayObject matrix = new ArrayObject(
        brush.Transform.Elements[0],
        brush.Transform.Elements[1],
        brush.Transform.Elements[2],
        brush.Transform.Elements[3],
        brush.Transform.Elements[4],
        brush.Transform.Elements[5]);

      DictionaryObject resource = new DictionaryObject();
      DictionaryObject xobject = new DictionaryObject();
      ArrayObject bbox = new ArrayObject(0, 0, brushImage.Width, brushImage.Height);
      ArrayObject proc = new ArrayObject();

      Dictionary["Type"] = "/Pattern";
      Dictionary["PatternType"] = 1;
      Dictionary["PaintType"] = 1;
      Dictionary["TilingType"] = 2;
      Dictionary["Matrix"] = matrix;

      // The image is listed under its own name so the Do operator in the stream can find it.
      xobject[brushImage.Name] = new ReferenceObject(brushImage);

      resource["ProcSet"] = new ArrayObject("/PDF", "/Text", "/ImageC", "/ImageB", "/ImageI");
      resource["XObject"] = xobject;
      Dictionary["Resources"] = resource;

      double xStep = brushImage.Width;
      double yStep = brushImage.Height;
      // For example, with dpi 300 and width 100, round(3.125) is 3, so the step becomes
      // 100-(3-2)=99, then 99*0.96=95.04, which stays below the width cap.
      if (dpi > 96)
      {
        // scale the pattern down
        xStep = xStep - ((Math.Round((double)dpi / 96) - 2));
        yStep = yStep - ((Math.Round((double)dpi / 96) - 2));
        if (xStep < 1)
          xStep = 1;
        if (yStep < 1)
          yStep = 1;

        xStep *= .96;
        yStep *= .96;
        if (xStep > brushImage.Width)
          xStep = brushImage.Width;
        if (yStep > brushImage.Height)
          yStep = brushImage.Height;
      }
      Dictionary["XStep"] = xStep;
      Dictionary["YStep"] = yStep;

      Dictionary["BBox"] = bbox;

      // The cm operator scales the image, which fills a unit square, to xStep by yStep, and q/Q
      // keep that change local.
      String s = String.Format(System.Globalization.CultureInfo.InvariantCulture, "q {0} {1} {2} {3} {4} {5} cm /{6} Do Q", new object[]{
        xStep,
        0,
        0,
        yStep,
        0,
        0,
        brushImage.Name
      });
      byte[] buffer = Encoding.ASCII.GetBytes(s);
      m_MemoryStream.Write(buffer, 0, buffer.Length);
    }

    #endregion

    #region Object-Overrides
    public override bool Equals(object obj)
    {
      // A TextureBrush argument is compared with the brush this pattern was built from.
      if (obj is System.Drawing.TextureBrush)
      {
        return _brush.Equals(obj);
      }
      return base.Equals(obj);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
    #endregion
  }
}
