/*
 * A dialog for building and trying out an ordered group of algorithm steps that share one data
 * pool. On opening it takes a snapshot of every pool entry into m_DataPoolBak, then fills two
 * grids: tblDataPool, with one column per data type listing entry ids, and tblGroup, with one row
 * per step. Add, insert, remove and edit change m_ArithmGroup at once and then redraw tblGroup,
 * while the enable flags and remarks typed into the grid reach the group only through
 * refreshArithmGroupFromGroupTable. Each run first puts the pool back to the snapshot, so every
 * run starts from the same inputs; export runs the group, then writes the generated code and
 * copies the libraries it needs beside it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SysaLix.AlgorithmLib;
using SysaLix.AlgorithmLib.ArithmGroup;
using SysaLix.AlgorithmLib.DataType;
using Path = SysaLix.AlgorithmLib.DataType.Path;

namespace SysaLix.AlgorithmLib.Helper.Forms
{
  /// <summary>
  /// 组合算法配置窗体
  /// </summary>
  internal partial class GroupArithmForm : Form
  {
    /// <summary>
    /// 算法组合实例
    /// </summary>
    private ArithmGroup.ArithmGroup m_ArithmGroup = null;
    /// <summary>
    /// 数据池备份
    /// </summary>
    private Dictionary<string, List<DPItem>> m_DataPoolBak = new Dictionary<string, List<DPItem>>();
    /// <summary>
    /// One snapshot entry. For Picture and Picture[] entries data holds freshly built Picture
    /// objects with cloned bitmaps; for every other type it holds the text produced by
    /// DataType2String, which restoreDataPool parses back with the matching String2 method. Because
    /// this is a struct, each List.Add stores its own copy, so bakDataPool can reuse one variable
    /// for every entry without the entries aliasing each other.
    /// </summary>
    private struct DPItem
    {
      /// <summary>
      /// Pool id of the entry; restoreDataPool and the export both skip ids below 1.
      /// </summary>
      public long id;
      /// <summary>
      /// Typed as object so one list type can carry either cloned pictures or value text.
      /// </summary>
      public object data;
      public string name;
      public string describe;
    }

    /// <summary>
    /// 手动点击确定或取消按钮退出程序
    /// </summary>
    private bool m_ManualExit = false;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="ArithmGroup"></param>
    public GroupArithmForm(ArithmGroup.ArithmGroup ArithmGroup)
    {
      // The controls must exist before the refresh calls below fill the grids.
      InitializeComponent();
      m_ArithmGroup = ArithmGroup;
      // The snapshot is taken before anything can run, so the restore menu item and the first run
      // go back to the pool as it was handed to the form.
      bakDataPool();
      refreshDataPoolTableFromArithmGroup();
      // Row i of tblGroup is filled from step i of the group, which the later handlers depend on.
      refreshGroupTableFromArithmGroup();
    }

    /// <summary>
    /// Copies every entry of the pool into m_DataPoolBak, grouped under a type key equal to the
    /// tblDataPool column header ("INT", "Line[]" and so on). Types are read in the same fixed
    /// order as the grid columns, each through its All... id list and the matching get... call. The
    /// map only gains entries here; a caller that retakes the snapshot clears it first, as
    /// setArithm does, otherwise the second call would add every entry a second time.
    /// </summary>
    private void bakDataPool()
    {
      // All reads go through the group's DataAccess pool, the same pool restoreDataPool later
      // writes to.
      DataPool.DataPool dp = m_ArithmGroup.DataAccess;

      // name and Describe are shared out targets for every get call in this method; each entry
      // copies them into dpItem before the next call overwrites them.
      string name = "";
      string Describe = "";
      DPItem dpItem = new DPItem();

      //图片数据
      {
        // When the pool has no entries of this type the loop runs zero times and no key is created
        // for it.
        long[] ids = dp.AllPicture;
        for (int i = 0; i < ids.Length; i++)
        {
          DataType.Picture dt;
          dp.getPicture(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;

          Picture pic = new Picture();
          // The bitmap is cloned and its Tag carried over, so the snapshot does not hold the same
          // bitmap object as the pool; a Picture with no bitmap is stored as an empty Picture.
          Bitmap b = dt.getBitmap();
          if (b != null)
          {
            Bitmap _b = (Bitmap)b.Clone();
            _b.Tag = b.Tag;
            pic.setBitmap(_b);
          }
          dpItem.data = pic;
          // The list for a key is created on first use, so only types with at least one entry
          // appear in the map.
          if (!m_DataPoolBak.ContainsKey("Picture"))
            m_DataPoolBak.Add("Picture", new List<DPItem>());
          m_DataPoolBak["Picture"].Add(dpItem);
        }
      }


      {
        //图片数据
        long[] ids = dp.AllPictures;
        for (int i = 0; i < ids.Length; i++)
        {
          DataType.Picture[] dt;
          dp.getPictures(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;

          // The new array keeps the pool's length and each element gets its own clone, so a
          // Picture[] of 3 images becomes 3 new Picture objects, with empty ones where an element
          // had no bitmap.
          Picture[] picArray = new Picture[dt.Length];
          for (int k = 0; k < picArray.Length; k++)
          {
            picArray[k] = new Picture();
            Bitmap b = dt[k].getBitmap();
            if (b != null)
            {
              Bitmap _b = (Bitmap)b.Clone();
              _b.Tag = b.Tag;
              picArray[k].setBitmap(_b);
            }
          }
          // The array stored here belongs to the snapshot alone; restoreDataPool clones from it
          // again instead of handing it to the pool.
          dpItem.data = picArray;
          if (!m_DataPoolBak.ContainsKey("Picture[]"))
            m_DataPoolBak.Add("Picture[]", new List<DPItem>());
          m_DataPoolBak["Picture[]"].Add(dpItem);
        }
      }

      {
        //INT数据
        long[] ids = dp.AllINT;
        for (int i = 0; i < ids.Length; i++)
        {
          INT dt = new INT();
          dp.getINT(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          // Non-image values are kept as text; for a pool with INT ids 2 and 5 this loop adds two
          // DPItems under "INT", each holding the string form of its value.
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("INT"))
            m_DataPoolBak.Add("INT", new List<DPItem>());
          m_DataPoolBak["INT"].Add(dpItem);
        }
      }

      {
        //INTs数据
        long[] ids = dp.AllINTs;
        for (int i = 0; i < ids.Length; i++)
        {
          INTs dt = new INTs();
          dp.getINTs(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("INTs"))
            m_DataPoolBak.Add("INTs", new List<DPItem>());
          m_DataPoolBak["INTs"].Add(dpItem);
        }
      }

      {
        //FLOAT数据
        long[] ids = dp.AllFLOAT;
        for (int i = 0; i < ids.Length; i++)
        {
          FLOAT dt = new FLOAT();
          dp.getFLOAT(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("FLOAT"))
            m_DataPoolBak.Add("FLOAT", new List<DPItem>());
          m_DataPoolBak["FLOAT"].Add(dpItem);
        }
      }

      {
        //FLOATs数据
        long[] ids = dp.AllFLOATs;
        for (int i = 0; i < ids.Length; i++)
        {
          FLOATs dt = new FLOATs();
          dp.getFLOATs(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("FLOATs"))
            m_DataPoolBak.Add("FLOATs", new List<DPItem>());
          m_DataPoolBak["FLOATs"].Add(dpItem);
        }
      }

      {
        //DOUBLE数据
        long[] ids = dp.AllDOUBLE;
        for (int i = 0; i < ids.Length; i++)
        {
          DOUBLE dt = new DOUBLE();
          dp.getDOUBLE(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("DOUBLE"))
            m_DataPoolBak.Add("DOUBLE", new List<DPItem>());
          m_DataPoolBak["DOUBLE"].Add(dpItem);
        }
      }

      {
        //DOUBLEs数据
        long[] ids = dp.AllDOUBLEs;
        for (int i = 0; i < ids.Length; i++)
        {
          DOUBLEs dt = new DOUBLEs();
          dp.getDOUBLEs(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("DOUBLEs"))
            m_DataPoolBak.Add("DOUBLEs", new List<DPItem>());
          m_DataPoolBak["DOUBLEs"].Add(dpItem);
        }
      }

      {
        //BOOL数据
        long[] ids = dp.AllBOOL;
        for (int i = 0; i < ids.Length; i++)
        {
          BOOL dt = new BOOL();
          dp.getBOOL(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("BOOL"))
            m_DataPoolBak.Add("BOOL", new List<DPItem>());
          m_DataPoolBak["BOOL"].Add(dpItem);
        }
      }

      {
        //BOOLs数据
        long[] ids = dp.AllBOOLs;
        for (int i = 0; i < ids.Length; i++)
        {
          BOOLs dt = new BOOLs();
          dp.getBOOLs(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("BOOLs"))
            m_DataPoolBak.Add("BOOLs", new List<DPItem>());
          m_DataPoolBak["BOOLs"].Add(dpItem);
        }
      }

      {
        //STRING数据
        long[] ids = dp.AllSTRING;
        for (int i = 0; i < ids.Length; i++)
        {
          STRING dt = new STRING();
          dp.getSTRING(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("STRING"))
            m_DataPoolBak.Add("STRING", new List<DPItem>());
          m_DataPoolBak["STRING"].Add(dpItem);
        }
      }

      {
        //STRINGs数据
        long[] ids = dp.AllSTRINGs;
        for (int i = 0; i < ids.Length; i++)
        {
          STRINGs dt = new STRINGs();
          dp.getSTRINGs(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("STRINGs"))
            m_DataPoolBak.Add("STRINGs", new List<DPItem>());
          m_DataPoolBak["STRINGs"].Add(dpItem);
        }
      }

      {
        //PointLF数据
        long[] ids = dp.AllPointLF;
        for (int i = 0; i < ids.Length; i++)
        {
          PointLF dt = new PointLF();
          dp.getPointLF(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("PointLF"))
            m_DataPoolBak.Add("PointLF", new List<DPItem>());
          m_DataPoolBak["PointLF"].Add(dpItem);
        }
      }

      {
        //PointLFs数据
        long[] ids = dp.AllPointLFs;
        for (int i = 0; i < ids.Length; i++)
        {
          // The empty array is only a starting value; getPointLFs assigns dt through its out
          // parameter.
          PointLF[] dt = new PointLF[0];
          dp.getPointLFs(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          // The array types use the header spelling with brackets, "PointLF[]", while the
          // value-list types such as "INTs" use a trailing s; restoreDataPool and the export match
          // these exact strings.
          if (!m_DataPoolBak.ContainsKey("PointLF[]"))
            m_DataPoolBak.Add("PointLF[]", new List<DPItem>());
          m_DataPoolBak["PointLF[]"].Add(dpItem);
        }
      }

      {
        //Line数据
        long[] ids = dp.AllLine;
        for (int i = 0; i < ids.Length; i++)
        {
          Line dt = new Line();
          dp.getLine(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Line"))
            m_DataPoolBak.Add("Line", new List<DPItem>());
          m_DataPoolBak["Line"].Add(dpItem);
        }
      }

      {
        //Lines数据
        long[] ids = dp.AllLines;
        for (int i = 0; i < ids.Length; i++)
        {
          Line[] dt = new Line[0];
          dp.getLines(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Line[]"))
            m_DataPoolBak.Add("Line[]", new List<DPItem>());
          m_DataPoolBak["Line[]"].Add(dpItem);
        }
      }

      {
        //Path数据
        long[] ids = dp.AllPath;
        for (int i = 0; i < ids.Length; i++)
        {
          Path dt = new Path();
          dp.getPath(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Path"))
            m_DataPoolBak.Add("Path", new List<DPItem>());
          m_DataPoolBak["Path"].Add(dpItem);
        }
      }

      {
        //Paths数据
        long[] ids = dp.AllPaths;
        for (int i = 0; i < ids.Length; i++)
        {
          Path[] dt = new Path[0];
          dp.getPaths(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Path[]"))
            m_DataPoolBak.Add("Path[]", new List<DPItem>());
          m_DataPoolBak["Path[]"].Add(dpItem);
        }
      }

      {
        //Poly数据
        long[] ids = dp.AllPoly;
        for (int i = 0; i < ids.Length; i++)
        {
          Poly dt = new Poly();
          dp.getPoly(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Poly"))
            m_DataPoolBak.Add("Poly", new List<DPItem>());
          m_DataPoolBak["Poly"].Add(dpItem);
        }
      }

      {
        //Polys数据
        long[] ids = dp.AllPolys;
        for (int i = 0; i < ids.Length; i++)
        {
          Poly[] dt = new Poly[0];
          dp.getPolys(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Poly[]"))
            m_DataPoolBak.Add("Poly[]", new List<DPItem>());
          m_DataPoolBak["Poly[]"].Add(dpItem);
        }
      }

      {
        //Rect数据
        long[] ids = dp.AllRect;
        for (int i = 0; i < ids.Length; i++)
        {
          Rect dt = new Rect();
          dp.getRect(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Rect"))
            m_DataPoolBak.Add("Rect", new List<DPItem>());
          m_DataPoolBak["Rect"].Add(dpItem);
        }
      }

      {
        //Rects数据
        long[] ids = dp.AllRects;
        for (int i = 0; i < ids.Length; i++)
        {
          Rect[] dt = new Rect[0];
          dp.getRects(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Rect[]"))
            m_DataPoolBak.Add("Rect[]", new List<DPItem>());
          m_DataPoolBak["Rect[]"].Add(dpItem);
        }
      }

      {
        //Circle数据
        long[] ids = dp.AllCircle;
        for (int i = 0; i < ids.Length; i++)
        {
          Circle dt = new Circle();
          dp.getCircle(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Circle"))
            m_DataPoolBak.Add("Circle", new List<DPItem>());
          m_DataPoolBak["Circle"].Add(dpItem);
        }
      }

      {
        //Circles数据
        long[] ids = dp.AllCircles;
        for (int i = 0; i < ids.Length; i++)
        {
          Circle[] dt = new Circle[0];
          dp.getCircles(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Circle[]"))
            m_DataPoolBak.Add("Circle[]", new List<DPItem>());
          m_DataPoolBak["Circle[]"].Add(dpItem);
        }
      }

      {
        //Ring数据
        long[] ids = dp.AllRing;
        for (int i = 0; i < ids.Length; i++)
        {
          Ring dt = new Ring();
          dp.getRing(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Ring"))
            m_DataPoolBak.Add("Ring", new List<DPItem>());
          m_DataPoolBak["Ring"].Add(dpItem);
        }
      }

      {
        //Rings数据
        long[] ids = dp.AllRings;
        for (int i = 0; i < ids.Length; i++)
        {
          Ring[] dt = new Ring[0];
          dp.getRings(ids[i], out dt, out name, out Describe);
          dpItem.id = ids[i];
          dpItem.name = name;
          dpItem.describe = Describe;
          dpItem.data = DataType.Convertor.DataType2String(dt);
          if (!m_DataPoolBak.ContainsKey("Ring[]"))
            m_DataPoolBak.Add("Ring[]", new List<DPItem>());
          m_DataPoolBak["Ring[]"].Add(dpItem);
        }
      }
    }
    /// <summary>
    /// Writes the snapshot back into the pool: dumpAll is called first, then each kept entry is set
    /// again under its original id, name and description. The case labels are the same strings
    /// bakDataPool used as keys; a key with no case here would be passed over without a message.
    /// The snapshot itself is left unchanged, so this can be called any number of times, once for
    /// each run of the group and for the restore menu item.
    /// </summary>
    private void restoreDataPool()
    {
      DataPool.DataPool dp = m_ArithmGroup.DataAccess;
      dp.dumpAll();

      string name = "";
      string Describe = "";
      foreach (string tName in m_DataPoolBak.Keys)
      {
        List<DPItem> items = m_DataPoolBak[tName];
        // An empty list has nothing to write back.
        if (items.Count == 0)
          continue;
        switch (tName)
        {
          case "Picture":
            {
              foreach (DPItem itm in items)
              {
                // Entries with ids below 1 are not written back, the same rule the export uses.
                if (itm.id < 1)
                  continue;
                // A fresh clone goes to the pool each time, so whatever a run does to the pool's
                // bitmap cannot reach the snapshot copy used by the next restore.
                Picture pic = new Picture();
                Bitmap b = ((Picture)itm.data).getBitmap();
                if (b != null)
                {
                  Bitmap _b = (Bitmap)b.Clone();
                  _b.Tag = b.Tag;
                  pic.setBitmap(_b);
                }
                dp.setPicture(itm.id, pic, itm.name, itm.describe);
              }
            }
            break;
          case "Picture[]":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                Picture[] picsOrg = (Picture[])itm.data;
                Picture[] pics = new Picture[picsOrg.Length];
                for (int i = 0; i < pics.Length; i++)
                {
                  pics[i] = new Picture();
                  Bitmap b = picsOrg[i].getBitmap();
                  if (b != null)
                  {
                    Bitmap _b = (Bitmap)b.Clone();
                    _b.Tag = b.Tag;
                    pics[i].setBitmap(_b);
                  }
                }
                dp.setPictures(itm.id, pics, itm.name, itm.describe);
              }
            }
            break;
          case "INT":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                INT dt = new INT();
                // itm.data is the text stored by bakDataPool; String2INT turns it back into an INT
                // for setINT, and the other value cases below follow the same pattern with their
                // own converter.
                DataType.Convertor.String2INT(itm.data.ToString(), out dt);
                dp.setINT(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "INTs":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                INTs dt = new INTs();
                DataType.Convertor.String2INTs(itm.data.ToString(), out dt);
                dp.setINTs(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "FLOAT":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                FLOAT dt = new FLOAT();
                DataType.Convertor.String2FLOAT(itm.data.ToString(), out dt);
                dp.setFLOAT(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "FLOATs":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                FLOATs dt = new FLOATs();
                DataType.Convertor.String2FLOATs(itm.data.ToString(), out dt);
                dp.setFLOATs(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "DOUBLE":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DOUBLE dt = new DOUBLE();
                DataType.Convertor.String2DOUBLE(itm.data.ToString(), out dt);
                dp.setDOUBLE(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "DOUBLEs":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DOUBLEs dt = new DOUBLEs();
                DataType.Convertor.String2DOUBLEs(itm.data.ToString(), out dt);
                dp.setDOUBLEs(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "BOOL":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                BOOL dt = new BOOL();
                DataType.Convertor.String2BOOL(itm.data.ToString(), out dt);
                dp.setBOOL(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "BOOLs":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                BOOLs dt = new BOOLs();
                DataType.Convertor.String2BOOLs(itm.data.ToString(), out dt);
                dp.setBOOLs(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "STRING":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                STRING dt = new STRING();
                DataType.Convertor.String2STRING(itm.data.ToString(), out dt);
                dp.setSTRING(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "STRINGs":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                STRINGs dt = new STRINGs();
                DataType.Convertor.String2STRINGs(itm.data.ToString(), out dt);
                dp.setSTRINGs(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "PointLF":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.PointLF dt = new DataType.PointLF();
                DataType.Convertor.String2PointLF(itm.data.ToString(), out dt);
                dp.setPointLF(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "PointLF[]":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                // No starting value is needed here, since String2PointLFs assigns the array
                // through out.
                DataType.PointLF[] dt;
                DataType.Convertor.String2PointLFs(itm.data.ToString(), out dt);
                dp.setPointLFs(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Line":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Line dt = new DataType.Line();
                DataType.Convertor.String2Line(itm.data.ToString(), out dt);
                dp.setLine(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Line[]":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Line[] dt;
                DataType.Convertor.String2Lines(itm.data.ToString(), out dt);
                dp.setLines(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Path":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Path dt = new DataType.Path();
                DataType.Convertor.String2Path(itm.data.ToString(), out dt);
                dp.setPath(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Path[]":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Path[] dt;
                DataType.Convertor.String2Paths(itm.data.ToString(), out dt);
                dp.setPaths(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Poly":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Poly dt = new DataType.Poly();
                DataType.Convertor.String2Poly(itm.data.ToString(), out dt);
                dp.setPoly(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Poly[]":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Poly[] dt;
                DataType.Convertor.String2Polys(itm.data.ToString(), out dt);
                dp.setPolys(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Rect":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Rect dt = new DataType.Rect();
                DataType.Convertor.String2Rect(itm.data.ToString(), out dt);
                dp.setRect(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Rect[]":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Rect[] dt;
                DataType.Convertor.String2Rects(itm.data.ToString(), out dt);
                dp.setRects(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Circle":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Circle dt = new DataType.Circle();
                DataType.Convertor.String2Circle(itm.data.ToString(), out dt);
                dp.setCircle(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Circle[]":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Circle[] dt;
                DataType.Convertor.String2Circles(itm.data.ToString(), out dt);
                dp.setCircles(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Ring":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Ring dt = new DataType.Ring();
                DataType.Convertor.String2Ring(itm.data.ToString(), out dt);
                dp.setRing(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
          case "Ring[]":
            {
              foreach (DPItem itm in items)
              {
                if (itm.id < 1)
                  continue;
                DataType.Ring[] dt;
                DataType.Convertor.String2Rings(itm.data.ToString(), out dt);
                dp.setRings(itm.id, dt, itm.name, itm.describe);
              }
            }
            break;
        }
      }
    }

    //将数据池绑定的标识号取出并显示在列表中
    private void tblDataPool_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // A double-click on the column header gives a row index of -1, one on the row header a
      // column index of -1; both are ignored.
      if (e.RowIndex < 0 || e.ColumnIndex < 0)
        return;
      DataGridViewCell cell = tblDataPool.Rows[e.RowIndex].Cells[e.ColumnIndex];
      DataPool.DataPool dp = m_ArithmGroup.DataAccess;

      long Tag = -1;
      if (cell.Value != null)
      {
        // A cell with no entry is null and an unparsable one throws, which is swallowed; either
        // way Tag stays at -1 and the check below returns.
        try { Tag = Convert.ToInt64(cell.Value); }
        catch (Exception ex) { }
      }

      if (Tag <= 0)
        return;
      // The column header text is passed as the entry's type, together with the id and the pool,
      // so the viewer knows which kind of data to read.
      ParamForm.ViewData.Show(cell.OwningColumn.HeaderText, Tag, dp);
    }

    /// <summary>
    /// 初始化数据池列表
    /// </summary>
    private void refreshDataPoolTableFromArithmGroup()
    {
      // Rows are cleared and rebuilt: column i of tblDataPool shows the ids in list[i], so the
      // order of the Add calls below must match the designer's column order, Picture first and
      // Ring[] last.
      tblDataPool.Rows.Clear();
      DataPool.DataPool dataPool = m_ArithmGroup.DataAccess;
      List<long[]> list = new List<long[]>();
      list.Add(dataPool.AllPicture);
      list.Add(dataPool.AllPictures);
      list.Add(dataPool.AllINT);
      list.Add(dataPool.AllINTs);
      list.Add(dataPool.AllFLOAT);
      list.Add(dataPool.AllFLOATs);
      list.Add(dataPool.AllDOUBLE);
      list.Add(dataPool.AllDOUBLEs);
      list.Add(dataPool.AllBOOL);
      list.Add(dataPool.AllBOOLs);
      list.Add(dataPool.AllSTRING);
      list.Add(dataPool.AllSTRINGs);
      list.Add(dataPool.AllPointLF);
      list.Add(dataPool.AllPointLFs);
      list.Add(dataPool.AllLine);
      list.Add(dataPool.AllLines);
      list.Add(dataPool.AllPath);
      list.Add(dataPool.AllPaths);
      list.Add(dataPool.AllPoly);
      list.Add(dataPool.AllPolys);
      list.Add(dataPool.AllRect);
      list.Add(dataPool.AllRects);
      list.Add(dataPool.AllCircle);
      list.Add(dataPool.AllCircles);
      list.Add(dataPool.AllRing);
      list.Add(dataPool.AllRings);

      for(int i=0;i<list.Count;i++)
      {
        long[] ids = list[i];
        // The grid grows to the longest id list; for example 3 INT ids and 1 Picture id give 3
        // rows, with only row 0 filled in the Picture column and the rest of that column left
        // empty.
        while (tblDataPool.Rows.Count < ids.Length)
        {
          tblDataPool.Rows.Add();
        }
        for (int j = 0; j < ids.Length; j++)
        {
          // The raw long id goes into the cell; the click handlers read it back with
          // Convert.ToInt64 and treat values of 0 or less as no entry.
          tblDataPool.Rows[j].Cells[i].Value = ids[j];
        }
      }
    }
    /// <summary>
    /// 初始化算法组列表
    /// </summary>
    private void refreshGroupTableFromArithmGroup()
    {
      // Appends one row per step without clearing, so any redraw must go through
      // refreshGroupTable, which clears first. Row i stands for step i, an alignment that the
      // remove, edit, run and write-back code all rely on.
      ArithmItem[] items = m_ArithmGroup.Arithms;
      for (int i = 0; i < items.Length; i++)
      {
        int idx = tblGroup.Rows.Add();
        // Column 0 gets the class name and column 1 the method name, with the step's description
        // shown as the tooltip of the method cell.
        tblGroup.Rows[idx].Cells[0].Value = items[i].ClassName;
        tblGroup.Rows[idx].Cells[1].Value = items[i].MethodName;
        tblGroup.Rows[idx].Cells[1].ToolTipText = items[i].Describe;
        // The elapsed-time column starts empty; runArithmGroup fills it after a successful run,
        // and the next redraw clears it again.
        tblGroup.Rows[idx].Cells[2].Value ="";
        tblGroup.Rows[idx].Cells[3].Value = items[i].Enable;
        tblGroup.Rows[idx].Cells[4].Value = items[i].Remark;
      }
    }
    /// <summary>
    /// 将参数列表中的数据更新到算法实例
    /// </summary>
    private void refreshArithmGroupFromGroupTable()
    {
      // Only the enable flag in column 3 and the remark in column 4 flow back into the steps; the
      // other columns are for display.
      ArithmItem[] items = m_ArithmGroup.Arithms;
      for (int i = 0; i < tblGroup.Rows.Count; i++)
      {
        // Rows beyond the number of steps are not written.
        if (i >= items.Length)
          return;
        try
        {
          // An empty checkbox cell converts to false. Enable is assigned before the remark is
          // read, so a row whose remark cell is null still gets its flag; the
          // NullReferenceException from ToString is caught and that step keeps its old remark.
          items[i].Enable = Convert.ToBoolean(tblGroup.Rows[i].Cells[3].Value);
          items[i].Remark = tblGroup.Rows[i].Cells[4].Value.ToString();
        }
        catch (Exception ex) { }
      }
    }

    /// <summary>
    /// 删除选中的算法
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnRemove_Click(object sender, EventArgs e)
    {
      // tblGroup has MultiSelect off, so the first selected cell identifies the single selected
      // row.
      if (tblGroup.SelectedCells.Count <= 0)
        return;
      int idx = tblGroup.SelectedCells[0].RowIndex;
      if (idx < 0)
        return;
      // Nothing is removed unless the user confirms with OK.
      if (MessageBox.Show("确定需要删除选中的算法吗？", "警告", MessageBoxButtons.OKCancel) == DialogResult.OK)
      {
        // The grid row and the step are removed at the same index, which keeps row i aligned with
        // step i without a full redraw.
        tblGroup.Rows.RemoveAt(idx);
        m_ArithmGroup.removeAt(idx);
      }
    }

    /// <summary>
    /// 添加算法
    /// </summary>
    private void btnAddArithm_Click(object sender, EventArgs e)
    {
      // newArithm returns null when either dialog was cancelled, and tblGroup is redrawn in both
      // cases.
      ArithmItem item = newArithm();
      if (item != null)
        m_ArithmGroup.addArithm(item);
      refreshGroupTable();
    }

    /// <summary>
    /// 在选中的算法前插入算法
    /// </summary>
    private void btnInsertArithm_Click(object sender, EventArgs e)
    {
      // With no selection there is no position to insert at, so the handler returns without
      // showing any dialog.
      if (tblGroup.SelectedCells.Count <= 0 || tblGroup.SelectedCells[0].RowIndex < 0)
        return;
      // The new step is passed to insertArithm with the selected row's index as its position.
      int idx = tblGroup.SelectedCells[0].RowIndex;
      ArithmItem item = newArithm();
      if (item != null)
        m_ArithmGroup.insertArithm(idx, item);
      refreshGroupTable();
    }

    /// <summary>
    /// 编辑选中的算法: a copy is set, and replaces the step only on OK.
    /// </summary>
    private void btnEditSelected_Click(object sender, EventArgs e)
    {
      if (tblGroup.SelectedCells.Count <= 0)
        return;
      // The index comes from the selected row; getArithm returning null for it ends the handler
      // before any dialog opens.
      int idx = tblGroup.SelectedCells[0].RowIndex;
      ArithmItem old = m_ArithmGroup.getArithm(idx);
      if (old == null)
        return;
      // Grid edits are written back first, so the copy taken next starts from the step as the grid
      // currently shows it.
      refreshArithmGroupFromGroupTable();
      // The copy is made by a round trip through toString and fromString and then given the group
      // as Parent, so the settings dialog works on the copy and not on the step still held by the
      // group.
      ArithmItem item = ArithmItem.fromString(old.toString());
      item.Parent = m_ArithmGroup;
      if (setArithm(item))
      {
        // On OK the old step is removed and the edited copy put back at the same index, keeping
        // its place in the order.
        m_ArithmGroup.removeAt(idx);
        m_ArithmGroup.insertArithm(idx, item);
      }
      refreshGroupTable();
    }

    /// <summary>
    /// Picks an algorithm and sets its parameters; null when either dialog is cancelled.
    /// </summary>
    private ArithmItem newArithm()
    {
      // Grid edits are saved before the dialogs open, because the refreshGroupTable that follows
      // in the caller rebuilds all rows from the group and would otherwise drop unsaved checkbox
      // and remark changes.
      refreshArithmGroupFromGroupTable();
      ArithmListForm list = new ArithmListForm();
      if (list.ShowDialog() != DialogResult.OK)
        return null;
      // The new step is created with the group as its parent, as the edit path does for its copy.
      ArithmItem item = new ArithmItem(list.ClassName, list.MethodName, m_ArithmGroup);
      return setArithm(item) ? item : null;
    }

    /// <summary>
    /// Shows the settings dialog for one step, passing the pool's ID so the dialog works against
    /// the same pool as the group. Returns true only when the dialog ends with OK.
    /// </summary>
    private bool setArithm(ArithmItem item)
    {
      ArithmSettingForm f = new ArithmSettingForm(m_ArithmGroup.DataAccess.ID, item);
      bool ok = f.ShowDialog() == DialogResult.OK;
      // Entries made while setting the step belong to the pool a run starts from.
      if (ok)
      {
        m_DataPoolBak.Clear();
        bakDataPool();
      }
      // The pool grid is redrawn whether or not the dialog was confirmed.
      refreshDataPoolTableFromArithmGroup();
      return ok;
    }

    /// <summary>
    /// Rows are cleared first because refreshGroupTableFromArithmGroup only appends; this also
    /// empties the elapsed-time column.
    /// </summary>
    private void refreshGroupTable()
    {
      tblGroup.Rows.Clear();
      refreshGroupTableFromArithmGroup();
    }

    /// <summary>
    /// 运行算法
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnRunGroup_Click(object sender, EventArgs e)
    {
      runArithmGroup();
    }
    /// <summary>
    /// 运行组合算法
    /// </summary>
    /// <returns></returns>
    private bool runArithmGroup()
    {
      bool ret = true;

      // The pool goes back to the snapshot before each run, so every run starts from the snapshot
      // rather than from what the previous run left behind.
      restoreDataPool();
      // Enable flags and remarks from the grid are applied before execute, so unchecked steps take
      // effect in this run.
      refreshArithmGroupFromGroupTable();
      // execute returns false on failure; the message shown then comes from the static LastError
      // of ArithmGroup.
      ret = m_ArithmGroup.execute();
      if (ret)
      {
        for (int i = 0; i < tblGroup.Rows.Count; i++)
        {
          ArithmItem item = m_ArithmGroup.getArithm(i);
          // Row i reads step i; if getArithm yields null the ?. leaves that cell null.
          tblGroup.Rows[i].Cells[2].Value = item?.TimeElapseMS;
        }
      }
      else
      {
        MessageBox.Show(ArithmGroup.ArithmGroup.LastError);
      }
      // The pool grid is redrawn after success and after failure, showing what the run left in the
      // pool.
      refreshDataPoolTableFromArithmGroup();
      return ret;
    }

    /// <summary>
    /// 确定保存修改并退出
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnOK_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show("确定要保存修改并退出吗？", "警告", MessageBoxButtons.OKCancel) == DialogResult.OK)
      {
        // Set before Close so FormClosing returns at once instead of asking a second time.
        m_ManualExit = true;
        // Only here and in the Yes branch of FormClosing are grid edits written back on the way
        // out.
        refreshArithmGroupFromGroupTable();
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
    }
    /// <summary>
    /// 取消修改并退出
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show("确定要取消修改并退出吗？", "警告", MessageBoxButtons.OKCancel) == DialogResult.OK)
      {
        // No grid edits are written back here, but steps already added, inserted, removed or
        // edited were changed in m_ArithmGroup directly; the caller receives only
        // DialogResult.Cancel.
        m_ManualExit = true;
        this.DialogResult = DialogResult.Cancel;
        this.Close();
      }
    }

    /// <summary>
    /// 列表点击数据池项显示对应数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tblDataPool_CellClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex < 0 || e.ColumnIndex < 0)
        return;
      // The boxes are cleared before the id checks, so clicking an empty cell leaves them blank.
      edtName.Text = "";
      edtDescribe.Text = "";
      DataGridViewCell cell = tblDataPool.Rows[e.RowIndex].Cells[e.ColumnIndex];
      DataPool.DataPool dp = m_ArithmGroup.DataAccess;

      long Tag = -1;
      if (cell.Value != null)
      {
        // Same parse as the double-click handler: null or unparsable cell values leave Tag at -1.
        try { Tag = Convert.ToInt64(cell.Value); }
        catch (Exception ex) { }
      }
      string name="", describe="";

      if (Tag <= 0)
        return;
      // The header text selects the type. Each family tests the list form inside the scalar one
      // because "INTs" also starts with "INT" and "Line[]" with "Line"; the data is read only to
      // obtain the stored name and description.
      string type = cell.OwningColumn.HeaderText;
      if (type.StartsWith("INT"))
      {
        if (type.StartsWith("INTs"))
        {
          INTs data = new INTs();
          dp.getINTs(Tag, out data, out name, out describe);
        }
        else
        {
          INT data = new INT();
          dp.getINT(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("FLOAT"))
      {
        if (type.StartsWith("FLOATs"))
        {
          FLOATs data = new FLOATs();
          dp.getFLOATs(Tag, out data, out name, out describe);
        }
        else
        {
          FLOAT data = new FLOAT();
          dp.getFLOAT(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("DOUBLE"))
      {
        if (type.StartsWith("DOUBLEs"))
        {
          DOUBLEs data = new DOUBLEs();
          dp.getDOUBLEs(Tag, out data, out name, out describe);
        }
        else
        {
          DOUBLE data = new DOUBLE();
          dp.getDOUBLE(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("BOOL"))
      {
        if (type.StartsWith("BOOLs"))
        {
          BOOLs data = new BOOLs();
          dp.getBOOLs(Tag, out data, out name, out describe);
        }
        else
        {
          BOOL data = new BOOL();
          dp.getBOOL(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("STRING"))
      {
        if (type.StartsWith("STRINGs"))
        {
          STRINGs data = new STRINGs();
          dp.getSTRINGs(Tag, out data, out name, out describe);
        }
        else
        {
          STRING data = new STRING();
          dp.getSTRING(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("PointLF"))
      {
        if (type.StartsWith("PointLF[]"))
        {
          PointLF[] data = new PointLF[0];
          dp.getPointLFs(Tag, out data, out name, out describe);
        }
        else
        {
          PointLF data = new PointLF();
          dp.getPointLF(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("Line"))
      {
        if (type.StartsWith("Line[]"))
        {
          Line[] data = new Line[0];
          dp.getLines(Tag, out data, out name, out describe);
        }
        else
        {
          Line data = new Line();
          dp.getLine(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("Path"))
      {
        if (type.StartsWith("Path[]"))
        {
          Path[] data = new Path[0];
          dp.getPaths(Tag, out data, out name, out describe);
        }
        else
        {
          Path data = new Path();
          dp.getPath(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("Poly"))
      {
        if (type.StartsWith("Poly[]"))
        {
          Poly[] data = new Poly[0];
          dp.getPolys(Tag, out data, out name, out describe);
        }
        else
        {
          Poly data = new Poly();
          dp.getPoly(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("Rect"))
      {
        if (type.StartsWith("Rect[]"))
        {
          Rect[] data = new Rect[0];
          dp.getRects(Tag, out data, out name, out describe);
        }
        else
        {
          Rect data = new Rect();
          dp.getRect(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("Circle"))
      {
        if (type.StartsWith("Circle[]"))
        {
          Circle[] data = new Circle[0];
          dp.getCircles(Tag, out data, out name, out describe);
        }
        else
        {
          Circle data = new Circle();
          dp.getCircle(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("Ring"))
      {
        if (type.StartsWith("Ring[]"))
        {
          Ring[] data = new Ring[0];
          dp.getRings(Tag, out data, out name, out describe);
        }
        else
        {
          Ring data = new Ring();
          dp.getRing(Tag, out data, out name, out describe);
        }
      }
      else if (type.StartsWith("Picture"))
      {
        if (type.StartsWith("Picture[]"))
        {
          Picture[] data = new Picture[0];
          dp.getPictures(Tag, out data, out name, out describe);
        }
        else
        {
          Picture data = new Picture();
          dp.getPicture(Tag, out data, out name, out describe);
        }
      }

      // The boxes now hold the entry's stored name and description, ready for btnModifyNameAndDesc
      // to write edited text back.
      edtName.Text = name;
      edtDescribe.Text = describe;
      return;

    }

    /// <summary>
    /// 编辑算法调用库
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tblGroup_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // Double-clicking a cell runs the edit handler for the selected step; the handler reads the
      // selection itself and ignores the event arguments.
      btnEditSelected_Click(null,null);
    }

    /// <summary>
    /// 导出按钮
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsmiExport_Click(object sender, EventArgs e)
    {
      // The group is run first; a failed run ends the export after its error message, and a
      // successful one leaves the timings and pool values current.
      if (!runArithmGroup())
        return;
      // The strings passed to ExportForm, one per snapshot entry that no step writes.
      List<string> dataPoolWithDesc = new List<string>();
      // Entries a step writes (its out parameters in the pool) are the group's outputs, not inputs.
      List<string> made = new List<string>();
      // Only parameters bound to the pool that are out and not in count as made. The key
      // normalises the type: "Line[]&" with Value 4 gives "Lines-4", and the snapshot key "Line[]"
      // with id 4 gives the same string in the check below, so that entry is left out.
      foreach (ArithmItem step in m_ArithmGroup.Arithms)
        foreach (var p in step.ParamsDescribe.ParamDescribes)
          if (p.FromDataPool && p.info.IsOut && !p.info.IsIn)
            made.Add(p.info.Type.TrimEnd('&').Replace("[]", "s") + "-" + p.Value);
      {
        foreach (string tName in m_DataPoolBak.Keys)
        {
          List<DPItem> items = m_DataPoolBak[tName];
          if (items.Count == 0)
            continue;
          foreach (DPItem itm in items)
          {
            // Ids below 1 are skipped, as in restoreDataPool, and so are the entries steps write.
            if (itm.id < 1 || made.Contains(tName.Replace("[]", "s") + "-" + itm.id))
              continue;
            // Each entry has the form "type-id-name-describe", for example "INT-3-thr-limit". The
            // list is built from the snapshot: the pool as it stood when the form opened or a
            // step's settings were last confirmed.
            dataPoolWithDesc.Add(tName+"-"+itm.id+"-"+itm.name+"-"+itm.describe);
          }
        }
      }
      // ExportForm receives the group and the entry list; its Value, read after OK, is the text
      // saved to the chosen file.
      ExportForm form = new ExportForm(m_ArithmGroup,dataPoolWithDesc);
      if (form.ShowDialog() == DialogResult.OK)
      {
        // Cancelling the save dialog ends the export without writing or copying anything.
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
          //保存C#文件
          using (StreamWriter sw = new StreamWriter(saveFileDialog.FileName, false, Encoding.GetEncoding("GB2312")))
          {
            // The writer was opened with append set to false, so an existing file is replaced; the
            // text is encoded as GB2312.
            sw.Write(form.Value);
          }
          //创建x86和x64目录
          string dir = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
          // Both folders are created next to the saved file whatever the current bitness;
          // CreateDirectory does nothing when a folder already exists.
          Directory.CreateDirectory(System.IO.Path.Combine(dir, "x86"));
          Directory.CreateDirectory(System.IO.Path.Combine(dir, "x64"));
          //依次复制dll文件
          string[] dllFiles = m_ArithmGroup.NecessaryDlls;

          List<string> dllList = new List<string>();
          // IntPtr.Size is 8 in a 64-bit process, so the libraries the group reports as needed,
          // plus four fixed native ones, come from the x64 folder; otherwise the same set comes
          // from x86.
          if (IntPtr.Size == 8)
          {
            for (int i = 0; i < dllFiles.Length; i++)
            {
              dllList.Add(@"x64\" + dllFiles[i]);
            }
            dllList.Add(@"x64\LUADll.dll");
            dllList.Add(@"x64\AlgorithmGroupCodec.dll");
            dllList.Add(@"x64\cudart64_75.dll");
            dllList.Add(@"x64\dog_windows_x64_3146946.dll");

          }
          else
          {
            for (int i = 0; i < dllFiles.Length; i++)
            {
              dllList.Add(@"x86\" + dllFiles[i]);
            }
            dllList.Add(@"x86\LUADll.dll");
            dllList.Add(@"x86\AlgorithmGroupCodec.dll");
            dllList.Add(@"x86\cudart32_75.dll");
            dllList.Add(@"x86\dog_windows_3146946.dll");
          }
          // These eight managed libraries are copied to the root of the target folder, with no
          // bitness subfolder.
          dllList.Add("AlgorithmLibrary.dll");
          dllList.Add("AlgorithmGroup.dll");
          dllList.Add("SysaLix.AppUtils.dll");
          dllList.Add("SysaLix.Log.dll");
          dllList.Add("NLog.dll");
          dllList.Add("SysaLix.Multilanguage.dll");
          dllList.Add("LUACaller.dll");
          dllList.Add("ScintillaNET.dll");
          // From here dllFiles holds relative paths such as x64\Foo.dll or NLog.dll, used for both
          // the source and the target location.
          dllFiles = dllList.ToArray();

          // Source files come from the program's folder, the one this designer's dll is loaded from
          // (a test host's executable sits elsewhere).
          string tgtPath = System.IO.Path.GetDirectoryName(typeof(GroupArithmForm).Assembly.Location);
          for (int i = 0; i < dllFiles.Length; i++)
          {
            // Backslashes become the platform separator, so the same relative path works where the
            // separator is '/'.
            string rel = dllFiles[i].Replace('\\', System.IO.Path.DirectorySeparatorChar);
            string srcFile = System.IO.Path.Combine(tgtPath, rel);
            string dstFile = System.IO.Path.Combine(dir, rel);
            // Under Mono a native x64\X.dll of the list is libX.so in the program's folder, and goes beside the code.
            string so = "lib" + System.IO.Path.GetFileNameWithoutExtension(rel) + ".so";
            // The fallback applies only to a listed file inside a subfolder whose source is
            // missing: x64\Foo.dll with libFoo.so present in the program's folder copies libFoo.so
            // to the target root instead.
            if (!System.IO.File.Exists(srcFile) && rel != System.IO.Path.GetFileName(rel) && System.IO.File.Exists(System.IO.Path.Combine(tgtPath, so)))
            {
              srcFile = System.IO.Path.Combine(tgtPath, so);
              dstFile = System.IO.Path.Combine(dir, so);
            }
            // Each file is handled on its own: a failed copy or a missing source shows a message
            // and the loop moves on to the next file, so one export can raise several messages.
            if (System.IO.File.Exists(srcFile))
            {
              try
              {
                // The third argument lets Copy overwrite a file already in the target folder.
                System.IO.File.Copy(srcFile, dstFile, true);
              }
              catch (Exception ex)
              {
                MessageBox.Show(ex.Message);
              }
            }
            else
            {
              MessageBox.Show("Dll文件\"" + srcFile + "\"不存在");
            }
          }
        }
      }
    }

    /// <summary>
    /// 回复数据池初始值
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsmiRestore_Click(object sender, EventArgs e)
    {
      // Restoring changes only the pool; the steps and tblGroup stay as they are.
      if (MessageBox.Show("确定要回复数据池到初始取值吗？", "警告", MessageBoxButtons.OKCancel) == DialogResult.OK)
      {
        restoreDataPool();
        refreshDataPoolTableFromArithmGroup();
      }
    }

    /// <summary>
    /// 窗体关闭时
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void GroupArithmForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Set by the menu OK and Cancel handlers, which have already asked and chosen the result, so
      // no second question is needed.
      if (m_ManualExit)
        return;
      switch (MessageBox.Show("要保存修改并退出吗？", "警告", MessageBoxButtons.YesNoCancel))
      {
        // Yes writes grid edits back and closes with OK; No closes with Cancel; Cancel, or closing
        // the message box, sets e.Cancel and keeps the form open.
        case DialogResult.Yes: refreshArithmGroupFromGroupTable(); this.DialogResult = DialogResult.OK; break;
        case DialogResult.No: this.DialogResult = DialogResult.Cancel; break;
        default: e.Cancel = true; break;
      }
    }

    /// <summary>
    /// 在选中的数据池编号处修改名称与描述文字
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnModifyNameAndDesc_Click(object sender, EventArgs e)
    {
      // Works on the first selected cell of the pool grid, which is the cell whose name and
      // description the click handler loaded.
      if (tblDataPool.SelectedCells.Count <= 0)
        return;
      DataGridViewCell cell = tblDataPool.SelectedCells[0];
      int rowIdx = cell.RowIndex;
      int colIdx = cell.ColumnIndex;

      DataPool.DataPool dp = m_ArithmGroup.DataAccess;

      long Tag = -1;
      if (cell.Value != null)
      {
        try { Tag = Convert.ToInt64(cell.Value); }
        catch (Exception ex) { }
      }

      // An empty cell or an id of 0 or less leaves the pool untouched.
      if (Tag <= 0)
        return;
      string name = "", describe = "";
      string name2 = edtName.Text;
      string describe2 = edtDescribe.Text;

      // The same header-based dispatch as in tblDataPool_CellClick. Each branch reads the entry to
      // get its current data, then writes that data back under the same id with the texts from
      // edtName and edtDescribe, so only the name and description change.
      string type = cell.OwningColumn.HeaderText;
      if (type.StartsWith("INT"))
      {
        if (type.StartsWith("INTs"))
        {
          INTs data = new INTs();
          dp.getINTs(Tag, out data, out name, out describe);
          dp.setINTs(Tag, data, name2, describe2);
        }
        else
        {
          INT data = new INT();
          dp.getINT(Tag, out data, out name, out describe);
          dp.setINT(Tag, data, name2, describe2);

        }
      }
      else if (type.StartsWith("FLOAT"))
      {
        if (type.StartsWith("FLOATs"))
        {
          FLOATs data = new FLOATs();
          dp.getFLOATs(Tag, out data, out name, out describe);
          dp.setFLOATs(Tag, data, name2, describe2);

        }
        else
        {
          FLOAT data = new FLOAT();
          dp.getFLOAT(Tag, out data, out name, out describe);
          dp.setFLOAT(Tag, data, name2, describe2);

        }
      }
      else if (type.StartsWith("DOUBLE"))
      {
        if (type.StartsWith("DOUBLEs"))
        {
          DOUBLEs data = new DOUBLEs();
          dp.getDOUBLEs(Tag, out data, out name, out describe);
          dp.setDOUBLEs(Tag, data, name2, describe2);

        }
        else
        {
          DOUBLE data = new DOUBLE();
          dp.getDOUBLE(Tag, out data, out name, out describe);
          dp.setDOUBLE(Tag, data, name2, describe2);

        }
      }
      else if (type.StartsWith("BOOL"))
      {
        if (type.StartsWith("BOOLs"))
        {
          BOOLs data = new BOOLs();
          dp.getBOOLs(Tag, out data, out name, out describe);
          dp.setBOOLs(Tag, data, name2, describe2);

        }
        else
        {
          BOOL data = new BOOL();
          dp.getBOOL(Tag, out data, out name, out describe);
          dp.setBOOL(Tag, data, name2, describe2);

        }
      }
      else if (type.StartsWith("STRING"))
      {
        if (type.StartsWith("STRINGs"))
        {
          STRINGs data = new STRINGs();
          dp.getSTRINGs(Tag, out data, out name, out describe);
          dp.setSTRINGs(Tag, data, name2, describe2);

        }
        else
        {
          STRING data = new STRING();
          dp.getSTRING(Tag, out data, out name, out describe);
          dp.setSTRING(Tag, data, name2, describe2);

        }
      }
      else if (type.StartsWith("PointLF"))
      {
        if (type.StartsWith("PointLF[]"))
        {
          PointLF[] data = new PointLF[0];
          dp.getPointLFs(Tag, out data, out name, out describe);
          dp.setPointLFs(Tag, data, name2, describe2);

        }
        else
        {
          PointLF data = new PointLF();
          dp.getPointLF(Tag, out data, out name, out describe);
          dp.setPointLF(Tag, data, name2, describe2);
        }
      }
      else if (type.StartsWith("Line"))
      {
        if (type.StartsWith("Line[]"))
        {
          Line[] data = new Line[0];
          dp.getLines(Tag, out data, out name, out describe);
          dp.setLines(Tag, data, name2, describe2);

        }
        else
        {
          Line data = new Line();
          dp.getLine(Tag, out data, out name, out describe);
          dp.setLine(Tag, data, name2, describe2);

        }
      }
      else if (type.StartsWith("Path"))
      {
        if (type.StartsWith("Path[]"))
        {
          Path[] data = new Path[0];
          dp.getPaths(Tag, out data, out name, out describe);
          dp.setPaths(Tag, data, name2, describe2);

        }
        else
        {
          Path data = new Path();
          dp.getPath(Tag, out data, out name, out describe);
          dp.setPath(Tag, data, name2, describe2);

        }
      }
      else if (type.StartsWith("Poly"))
      {
        if (type.StartsWith("Poly[]"))
        {
          Poly[] data = new Poly[0];
          dp.getPolys(Tag, out data, out name, out describe);
          dp.setPolys(Tag, data, name2, describe2);

        }
        else
        {
          Poly data = new Poly();
          dp.getPoly(Tag, out data, out name, out describe);
          dp.setPoly(Tag, data, name2, describe2);

        }
      }
      else if (type.StartsWith("Rect"))
      {
        if (type.StartsWith("Rect[]"))
        {
          Rect[] data = new Rect[0];
          dp.getRects(Tag, out data, out name, out describe);
          dp.setRects(Tag, data, name2, describe2);

        }
        else
        {
          Rect data = new Rect();
          dp.getRect(Tag, out data, out name, out describe);
          dp.setRect(Tag, data, name2, describe2);

        }
      }
      else if (type.StartsWith("Circle"))
      {
        if (type.StartsWith("Circle[]"))
        {
          Circle[] data = new Circle[0];
          dp.getCircles(Tag, out data, out name, out describe);
          dp.setCircles(Tag, data, name2, describe2);

        }
        else
        {
          Circle data = new Circle();
          dp.getCircle(Tag, out data, out name, out describe);
          dp.setCircle(Tag, data, name2, describe2);

        }
      }
      else if (type.StartsWith("Ring"))
      {
        if (type.StartsWith("Ring[]"))
        {
          Ring[] data = new Ring[0];
          dp.getRings(Tag, out data, out name, out describe);
          dp.setRings(Tag, data, name2, describe2);

        }
        else
        {
          Ring data = new Ring();
          dp.getRing(Tag, out data, out name, out describe);
          dp.setRing(Tag, data, name2, describe2);

        }
      }
      else if (type.StartsWith("Picture"))
      {
        if (type.StartsWith("Picture[]"))
        {
          Picture[] data = new Picture[0];
          dp.getPictures(Tag, out data, out name, out describe);
          dp.setPictures(Tag, data, name2, describe2);

        }
        else
        {
          Picture data = new Picture();
          dp.getPicture(Tag, out data, out name, out describe);
          dp.setPicture(Tag, data, name2, describe2);
        }
      }
    }
  }
}
