/*
 * Keeps the loaded symbols in a dictionary keyed by OldSKey and converts between that dictionary
 * and the line-based Symbol.asc text. LoadSymbolsASC empties the dictionary and parses the records
 * in file order: a LANGUAGE header line, then dimension, sheet, constant, point, tapping-point and
 * numbered layer lines, every step taking lines from one shared read position. SaveAs writes every
 * symbol back with the key names and in the order LoadSymbol looks for. FindSymbol, FindWeld and
 * DefaultHgSymbol are lookups over the same dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Pelretec.Draft;
using Pelretec.Graphics.GeometricProcessor;
using System.IO;

namespace Pelretec.Draft.Symbol
{
      /// <summary>
      /// Symbol 管理
      /// </summary>
      public class SymbolManager
      {
            #region Symbol管理
            /// <summary>
            /// Keyed by the symbol id, which LoadSymbol sets to SKeyOld. The editor adds, replaces
            /// and removes entries directly through Symbols.
            /// </summary>
            private Dictionary<String, Symbol> m_Symbols = new Dictionary<string, Symbol>();
            /// <summary>
            /// Symbol集
            /// </summary>
            public Dictionary<String, Symbol> Symbols
            {
                  get
                  {
                        return m_Symbols;
                  }
            }
            #endregion

            #region 加载和保存
            /// <summary>
            /// The file LoadSymbolsASC last read, which Clear sets to an empty string. SaveAs takes
            /// its own path and does not change this one.
            /// </summary>
            private String m_strPath;
            public String Path
            {
                  get { return m_strPath; }
                  set { m_strPath = value; }
            }

            /// <summary>
            /// 从Symbol.asc文件加载符号。
            /// </summary>
            public void LoadSymbolsASC(String strPath)
            {
                  // Clearing first means the library holds only this file's symbols. When parsing
                  // throws, the exception reaches the caller, and the symbols already added stay
                  // in the dictionary.
                  m_Symbols.Clear();
                  m_strPath = strPath;
                  this.LoadSymbol(strPath);
            }

            public void Clear()
            {
                  // Empties the library and forgets the path. No file is touched.
                  m_Symbols.Clear();
                  m_strPath = "";
            }


            private void LoadSymbol(String strSymbolFile)
            {
                  // The whole file is read into memory first, so the parser can step forward
                  // through it and, at the end of a record, back by one line.
                  List<String> liststrRawData = new List<string>();
                  String strLine;
                  using (System.IO.StreamReader sr = new System.IO.StreamReader(strSymbolFile))
                  {
                        while ((strLine = sr.ReadLine()) != null)
                        {
                              // Cuts each line at its first \x04 character. A line whose first
                              // character is \x04 is kept whole, since only an index above 0 is
                              // cut.
                              Int32 iIndex = strLine.IndexOf('\x04');
                              if (iIndex > 0)
                              {
                                    strLine = strLine.Remove(iIndex);
                             }
                              liststrRawData.Add(strLine);
                        }
                  }

                  Int32 i32LineCountData = liststrRawData.Count;
                  String[] Args = null;
                  // 下边的一行是DRAFT.ASC文件行结构。
                  String strOneOfSymbolLine  =  "";

                  Symbol symbol = null;

                  // i32Xia is the one shared read position. The header, the optional keyed lines
                  // and the layer loops each advance it as they consume lines, and the
                  // end-of-record scan steps it back by one.
                  for (Int32 i32Xia = 0; i32Xia < i32LineCountData; )
                  {
                        strLine = liststrRawData[i32Xia];
                        // Semicolons become spaces and runs of spaces shrink to one, so the header
                        // splits into alternating names and values. The indices below hold only
                        // while every value is a single non-empty word, because an empty value or
                        // one containing a space shifts every later index.
                        strLine = strLine.Replace(';', ' ');
                        while (strLine.IndexOf("  ") >= 0)
                        {
                              strLine = strLine.Replace("  ", " ");
                        }
                        Args = strLine.Split(' ');

                        // Any line that is not a header is passed over here. This also skips the
                        // body lines of a record dropped as a duplicate.
                        if (Args[0] != "LANGUAGE")
                        {
                              i32Xia++;
                              continue;
                        }
                        // Moves past the header, and strOneOfSymbolLine keeps the raw header text.
                        strOneOfSymbolLine = liststrRawData[i32Xia++];
                        // 建立新实例对象
                        symbol = new Symbol(this);

                        // Values sit at the odd indices right after their names: 'LANGUAGE
                        // L;DRAFT_VERSION V;REV R' splits into LANGUAGE, L, DRAFT_VERSION, V, REV,
                        // R, so Args[1] is the language, Args[3] the version and Args[5] the
                        // revision.
                        symbol.Language = Args[1];
                        symbol.DraftVersion = Args[3];
                        symbol.Rev = Args[5];
                        symbol.SkeyNew = Args[7];
                        symbol.SKeyOld = Args[9];
                        symbol.SetId(symbol.SKeyOld);
                        // When the id is already present, the record is dropped and the first
                        // record with that OldSKey wins. The loop goes on from the line after the
                        // header.
                        if (this.m_Symbols.ContainsKey(symbol.GetId()))
                        {
                              continue;
                        }
                        // The symbol is added before the rest of the header is parsed, so a parse
                        // error below leaves a half-filled symbol in the dictionary.
                        m_Symbols.Add(symbol.GetId(), symbol);
                        // The mirror number is cast to MirrorType, and any integer is accepted.
                        symbol.MirrorType = (MirrorType)Int32.Parse(Args[11]);
                        symbol.SpindleMirrorRule = Args[13];
                        symbol.Type = Int32.Parse(Args[15]);
                        symbol.SKeySpindle = Args[17];
                        // Double.Parse uses the current culture, the same culture SaveAs writes
                        // the numbers with.
                        symbol.HeightTappingPoints1 = Double.Parse(Args[19]);
                        symbol.HeightTappingPoints2 = Double.Parse(Args[21]);
                        symbol.BreakOutDistance = Double.Parse(Args[23]);
                        symbol.ScaleFactor = Double.Parse(Args[25]);
                        // Index 27 is the word after DESCRIPTION, and 28 is the word after the
                        // last semicolon, the English description.
                        symbol.SymbolDecriptions = Args[27];
                        symbol.SymbolDecriptionsEn = Args[28];

                        // The line after the header is always read. It is either the UCLIP_DRAFT
                        // line or, for a symbol without dimensions, the sheet line.
                        strLine = liststrRawData[i32Xia++];
                        if (strLine.IndexOf("UCLIP_DRAFT=") >= 0)
                        {
                              strLine = strLine.Replace("UCLIP_DRAFT=", "");
                              strLine.Trim();
                              List<Object[]> queueUclip = new List<object[]>();
                              Args = strLine.Split(',');

                              // Items are taken in threes: a name, then two doubles.
                              // 'UCLIP_DRAFT=A,1,2,B,3,4' gives [A, 1, 2] and [B, 3, 4]. A count
                              // that is not a multiple of three runs past the array and throws.
                              for (Int32 i32Math = 0; i32Math < Args.Length; )
                              {
                                    queueUclip.Add(new Object[] { Args[i32Math], Double.Parse(Args[i32Math + 1]), Double.Parse(Args[i32Math + 2]) });
                                    i32Math += 3;
                              }
                              symbol.Dimensions = queueUclip;
                              // With dimensions present, the sheet line is the one after them.
                              strLine = liststrRawData[i32Xia++];

                        }
                        // 获取SymbolSheet
                        strLine = strLine.Trim();
                        // The sheet name is the text after the last space, so 'SYMBOL_SHEET
                        // PDMSS.DWG' gives 'PDMSS.DWG'. A line with no space leaves SymbolSheet as
                        // it was.
                        Int32 i32IndexSheet = strLine.LastIndexOf(' ');
                        if (i32IndexSheet >= 0)
                        {
                              symbol.SymbolSheet = strLine.Substring(i32IndexSheet);
                              symbol.SymbolSheet = symbol.SymbolSheet.Trim();
                        }


                        // The sheet line is consumed whatever it held, and the next line begins
                        // the optional keyed lines.
                        strLine = liststrRawData[i32Xia++];
                        // 常量。
                        if (strLine.IndexOf("CONSTANTS=") >= 0)
                        {
                              strLine = strLine.Replace("CONSTANTS=", "");
                              strLine = strLine.Replace(',', ' ');
                              // Constants are separated by commas or single spaces, and each must
                              // parse as a double. "CONSTANTS=1,2.5" gives 1 and 2.5.
                              Args = strLine.Split(' ');
                              for (Int32 i32Cons = 0; i32Cons < Args.Length; i32Cons++)
                              {
                                    symbol.Constants.Add(Double.Parse(Args[i32Cons]));
                              }
                              strLine = liststrRawData[i32Xia++];
                        }

                        // 启始点。
                        if (strLine.IndexOf("_START=") >= 0)
                        {
                              // Each optional key is tested only at its place in the order
                              // CONSTANTS, _START, _END, _SPINDLE, tapping points, layers. A key
                              // that appears out of this order is not recognised, and the
                              // end-of-record scan passes over it.
                              strLine = strLine.Replace("_START=", "");
                              strLine.Replace(',', ' ');
                              Args = strLine.Split(',');
                              // The text after the key is split on commas and handed to
                              // Helper.GetPoint3dFromString. SaveAs writes these points with
                              // Helper.GetPoint3dString.
                              symbol.Start = Helper.GetPoint3dFromString(Args);
                              strLine = liststrRawData[i32Xia++];
                        }

                        // 结束点
                        if (strLine.IndexOf("_END=") >= 0)
                        {
                              strLine = strLine.Replace("_END=", "");
                              strLine.Replace(',', ' ');
                              Args = strLine.Split(',');
                              symbol.End = Helper.GetPoint3dFromString(Args);
                              strLine = liststrRawData[i32Xia++];
                        }

                        // 手柄连接点
                        if (strLine.IndexOf("_SPINDLE=") >= 0)
                        {
                              strLine = strLine.Replace("_SPINDLE=", "");
                              strLine.Replace(',', ' ');
                              Args = strLine.Split(',');
                              symbol.Spindle = Helper.GetPoint3dFromString(Args);
                              strLine = liststrRawData[i32Xia++];
                        }

                        // Tapping Point

                        for (int i = 1; i <= 9; i++)
                        {
                              // The numbers 1 to 9 are tried in turn against the current line, so
                              // tapping points are read only in rising order. A gap such as _TP1
                              // then _TP3 still works, since number 2 is simply not matched.
                              if (strLine.IndexOf("_TP" + i.ToString() + "=") < 0)
                              {
                                    continue;
                              }
                              strLine = strLine.Replace("_TP" + i.ToString() + "=", "");
                              strLine.Replace(',', ' ');
                              Args = strLine.Split(',');
                              // Appended in file order, which SaveAs keeps when it numbers them
                              // again from 1.
                              symbol.TappingPoints.AddLast(Helper.GetPoint3dFromString(Args));
                              strLine = liststrRawData[i32Xia++];
                        }


                        //多层符号

                        for (Int32 i32Border = 1; i32Border <= 99; i32Border++)
                        {
                              // Border
                              if (strLine.IndexOf("_BORDER" + i32Border.ToString() + "=") >= 0)
                              {
                                    // For each n from 1 to 99, the layers are tested in the order
                                    // BORDERn, INSULATIONn, TRACINGn. A polyline's coordinates are
                                    // read in threes; it may span several lines and ends at the
                                    // first line ending with ",0, 0 ,0", the terminator SaveAs
                                    // appends. Without a terminator the reading runs off the end
                                    // and throws.
                                    strLine = strLine.Replace("_BORDER" + i32Border.ToString() + "=", "");
                                    strLine.Replace(',', ' ');
                                    List<GePoint3d> listBorder = new List<GePoint3d>();
                                    while (true)
                                    {
                                          Args = strLine.Split(',');
                                          // Only whole triples are taken, so the items of an
                                          // incomplete triple at the end of a line are dropped.
                                          // 'x1,y1,z1,x2,y2,z2,0, 0 ,0' gives three points, the
                                          // last being the terminator.
                                          for (Int32 i32Point = 0; i32Point + 2 < Args.Length; i32Point += 3)
                                          {
                                                listBorder.Add(Helper.GetPoint3dFromString(new String[] { Args[i32Point], Args[i32Point + 1], Args[i32Point + 2] }));
                                          }
                                          // 线是连接的，该完成条件两次 0, 0 ,0
                                          if (strLine.EndsWith(",0, 0 ,0"))
                                          {
                                                break;
                                          }
                                          strLine = liststrRawData[i32Xia++];
                                    }
                                    // The terminator is no point of the polyline.
                                    listBorder.RemoveAt(listBorder.Count - 1);
                                    symbol.ListBorders.Add(listBorder);
                                    // Moves to the line after the polyline, where the next layer
                                    // key may stand.
                                    strLine = liststrRawData[i32Xia++];
                              }

                              // insulation
                              if (strLine.IndexOf("_INSULATION" + i32Border.ToString() + "=") >= 0)
                              {
                                    // Read the same way as a border, into ListInsulations. SaveAs
                                    // numbers layers on through all kinds, so with two borders and
                                    // one insulation the file holds _BORDER1, _BORDER2,
                                    // _INSULATION3, and passes 1, 2 and 3 of this loop find them
                                    // in turn.
                                    strLine = strLine.Replace("_INSULATION" + i32Border.ToString() + "=", "");
                                    strLine.Replace(',', ' ');
                                    List<GePoint3d> listBorder = new List<GePoint3d>();
                                    while (true)
                                    {
                                          Args = strLine.Split(',');
                                          for (Int32 i32Point = 0; i32Point + 2 < Args.Length; i32Point += 3)
                                          {
                                                listBorder.Add(Helper.GetPoint3dFromString(new String[] { Args[i32Point], Args[i32Point + 1], Args[i32Point + 2] }));
                                          }
                                          // 线是连接的，该完成条件两次 0, 0 ,0
                                          if (strLine.EndsWith(",0, 0 ,0"))
                                          {
                                                break;
                                          }
                                          strLine = liststrRawData[i32Xia++];
                                    }
                                    // The terminator is no point of the polyline.
                                    listBorder.RemoveAt(listBorder.Count - 1);
                                    symbol.ListInsulations.Add(listBorder);
                                    strLine = liststrRawData[i32Xia++];
                              }

                              // Tracing
                              if (strLine.IndexOf("_TRACING" + i32Border.ToString() + "=") >= 0)
                              {
                                    // Read the same way again, into ListTracings.
                                    strLine = strLine.Replace("_TRACING" + i32Border.ToString() + "=", "");
                                    strLine.Replace(',', ' ');
                                    List<GePoint3d> listBorder = new List<GePoint3d>();
                                    while (true)
                                    {
                                          Args = strLine.Split(',');
                                          for (Int32 i32Point = 0; i32Point + 2 < Args.Length; i32Point += 3)
                                          {
                                                listBorder.Add(Helper.GetPoint3dFromString(new String[] { Args[i32Point], Args[i32Point + 1], Args[i32Point + 2] }));
                                          }
                                          // 线是连接的，该完成条件两次 0, 0 ,0
                                          if (strLine.EndsWith(",0, 0 ,0"))
                                          {
                                                break;
                                          }
                                          strLine = liststrRawData[i32Xia++];
                                    }
                                    // The terminator is no point of the polyline.
                                    listBorder.RemoveAt(listBorder.Count - 1);
                                    symbol.ListTracings.Add(listBorder);
                                    strLine = liststrRawData[i32Xia++];
                              }
                        }

                        // 取全部没有匹配的就略过。
                        while (strLine.IndexOf("LANGUAGE") < 0)
                        {
                              // Stops at the end of the data, so the last record needs no header
                              // after it.
                              if (i32Xia >= i32LineCountData)
                              {
                                    break;
                              }
                              strLine = liststrRawData[i32Xia++];
                        }
                        // The next record's header is already read; step back so the loop reads it.
                        if (strLine.IndexOf("LANGUAGE") >= 0)
                        {
                              i32Xia--;
                        }
                  }
            }

            #endregion

            /// <summary>
            /// The library's hanger symbol (SKEY 01HG), used for a hanger that names no symbol.
            /// </summary>
            public Symbol DefaultHgSymbol
            {
                  // Looks the key up again on every get, and gives null when the library has no
                  // 01HG symbol.
                  get { return this.FindSymbol("01HG"); }
            }

            /// <summary>
            /// The symbol with this key (OldSKey, the key LoadSymbol files it under); null when
            /// there is none.
            /// </summary>
            public Symbol FindSymbol(String strKey)
            {
                  // Exact, case-sensitive lookup.
                  return this.FindSymbol(strKey, false);
            }

            /// <summary>
            /// The symbol with this key; bIgnoreCase compares the keys without regard to case.
            /// </summary>
            public Symbol FindSymbol(String strKey, Boolean bIgnoreCase)
            {
                  // Checked first because a Dictionary lookup throws on a null key.
                  if (strKey == null)
                  {
                        return null;
                  }
                  Symbol symbol;
                  // An exact match wins before any case-insensitive comparison is tried.
                  if (m_Symbols.TryGetValue(strKey, out symbol))
                  {
                        return symbol;
                  }
                  if (bIgnoreCase)
                  {
                        // A linear scan that returns the first key equal to strKey without regard
                        // to case, in the dictionary's enumeration order.
                        foreach (KeyValuePair<String, Symbol> pair in m_Symbols)
                        {
                              if (String.Compare(pair.Key, strKey, true) == 0)
                              {
                                    return pair.Value;
                              }
                        }
                  }
                  return null;
            }

            /// <summary>
            /// 实现了搜索功能（特定于焊接Welds对象符号的搜索）
            /// </summary>
            /// <param name="strKey"></param>
            /// <returns></returns>
            public Symbol FindWeld(String strKey)
            {
                  // Returns the first symbol in enumeration order whose upper-cased NewSKey or
                  // OldSKey contains strKey anywhere. strKey itself is not upper-cased here, so
                  // callers pass it upper-cased, as the search box does, and 'HG' then matches
                  // '01HG'. An empty strKey matches the first symbol that has a key, since IndexOf
                  // of an empty string is 0.
                  foreach (Symbol symbol in m_Symbols.Values)
                  {
                        if (symbol.SkeyNew != null && symbol.SkeyNew.ToUpper().IndexOf(strKey) >= 0)
                        {
                              return symbol;
                        }
                        if (symbol.SKeyOld != null && symbol.SKeyOld.ToUpper().IndexOf(strKey) >= 0)
                        {
                              return symbol;
                        }
                  }
                  return null;
            }

            /// <summary>
            /// Symbol.asc文件另存为
            /// </summary>
            public void SaveAs(String strFile)
            {
                  // The whole file is built in memory and then written. FileMode.Create truncates
                  // an existing file. A failed write throws to the caller.
                  List<String> infor = new List<string>();
                  Pelretec.Graphics.GeometricProcessor.GePoint3d p;
                  // The terminator written after a comma at the end of every layer line.
                  // LoadSymbol ends a polyline at a line ending with ',0, 0 ,0' and drops this
                  // last point.
                  String strPZero = "0, 0 ,0";
                  // Records are written in the dictionary's enumeration order.
                  foreach (Symbol symbol in m_Symbols.Values)
                  {
                        // Numbers are written with the default ToString, which uses the current
                        // culture.
                        // Each key and its value are separated by a space, the form LoadSymbol reads
                        // by position (values at the odd indices, the descriptions at 27 and 28).
                        infor.Add("LANGUAGE " + symbol.Language + ";DRAFT_VERSION " + symbol.DraftVersion + ";REV " + symbol.Rev + ";NEW_SKEY " + symbol.SkeyNew + ";OLD_SKEY " + symbol.SKeyOld + ";MIRROW " + ((Int32)symbol.MirrorType).ToString() + ";MIRROR_TYPE " + symbol.SpindleMirrorRule + ";TYPE " + symbol.Type.ToString() + ";SKEY_SPINDLE " + symbol.SKeySpindle + ";HEIGHT_TAP1 " + symbol.HeightTappingPoints1 + ";HEIGHT_TAP2 " + symbol.HeightTappingPoints2 + ";BREAK_OUTDIST " + symbol.BreakOutDistance + ";SCALE_FACTOR " + symbol.ScaleFactor + ";DESCRIPTION " + symbol.SymbolDecriptions + ";" + symbol.SymbolDecriptionsEn);
                        // Symbol Dimensions
                        String strKeyDimension = "UCLIP_DRAFT=";
                        // Dimensions are joined in threes and the trailing comma is trimmed; with no
                        // dimensions there is no such line. The sheet name follows on its own line,
                        // after its key, where LoadSymbol reads it.
                        if ((symbol.Dimensions != null) && (symbol.Dimensions.Count > 0))
                        {
                              foreach (Object[] tuKeyInteger in symbol.Dimensions)
                              {
                                    // Each entry adds 'name,a,b,', so [A, 1, 2] and [B, 3, 4] give
                                    // 'UCLIP_DRAFT=A,1,2,B,3,4' once the last comma is trimmed.
                                    strKeyDimension += String.Format("{0},{1},{2},", tuKeyInteger[0].ToString(), tuKeyInteger[1].ToString(), tuKeyInteger[2].ToString());
                              }
                              strKeyDimension = strKeyDimension.TrimEnd(',');
                              infor.Add(strKeyDimension);
                        }
                        infor.Add(String.Format("SYMBOL_SHEET {0}", symbol.SymbolSheet));

                        // Constant Assigned When Loaded From XML.
                        String strKeyConstants = "CONSTANTS=";
                        // Written only when there is at least one constant: the list 1 and 2.5
                        // gives 'CONSTANTS=1,2.5'.
                        if ((symbol.Constants != null) && (symbol.Constants.Count > 0))
                        {
                              foreach (Double d in symbol.Constants)
                              {
                                    strKeyConstants += String.Format("{0},", d.ToString());
                              }
                              strKeyConstants = strKeyConstants.TrimEnd(',');
                              infor.Add(strKeyConstants);
                        }

                        // Symbol Start
                        p = symbol.Start;
                        // Start, End and Spindle are always written, including a spindle that
                        // still holds its Z -1 mark.
                        String strP = Helper.GetPoint3dString(p);
                        String strKeyStart = "_START=" + strP;
                        infor.Add(strKeyStart);

                        // Symbol End
                        p = symbol.End;
                        strP = Helper.GetPoint3dString(p);
                        String strKeyEnd = "_END=" + strP;
                        infor.Add(strKeyEnd);

                        // Symbol Spindle
                        p = symbol.Spindle;
                        strP = Helper.GetPoint3dString(p);
                        String strKeySpindle = "_SPINDLE=" + strP;
                        infor.Add(strKeySpindle);

                        // Symbol Tapping Points
                        Int32 iTap = 0;
                        // Numbered from 1 in list order, matching the _TP1 to _TP9 keys LoadSymbol
                        // reads.
                        foreach (GePoint3d pTap in symbol.TappingPoints)
                        {
                              p = pTap;
                              strP = Helper.GetPoint3dString(p);
                              strKeySpindle = String.Format("_TP{0}={1}", ++iTap, strP);
                              infor.Add(strKeySpindle);
                        }

                        // Symbol Components: the layer keys are numbered on through all three
                        // layers (_BORDER1, _BORDER2, _INSULATION3 ...), as LoadSymbol reads them.
                        Int32 iLayer = 0;
                        if (symbol.ListBorders.Count > 0)
                        {
                              foreach (List<GePoint3d> list in symbol.ListBorders)
                              {
                                    strP = "";

                                    foreach (GePoint3d p3 in list)
                                    {
                                          // Points are joined as x,y,z,x,y,z,... from XString,
                                          // YString and ZString, and the terminator follows after
                                          // a comma.
                                          strP += p3.XString + "," + p3.YString + "," + p3.ZString + ",";
                                    }
                                    strP = strP.TrimEnd(',');
                                    strP = String.Format("_BORDER{0}={1},{2}", ++iLayer, strP, strPZero);
                                    infor.Add(strP);
                              }
                        }

                        foreach (List<GePoint3d> list in symbol.ListInsulations)
                        {
                              strP = "";
                              foreach (GePoint3d p3 in list)
                              {
                                    strP += p3.XString + "," + p3.YString + "," + p3.ZString + ",";
                              }
                              strP = strP.TrimEnd(',');
                              strP = String.Format("_INSULATION{0}={1},{2}", ++iLayer, strP, strPZero);
                              infor.Add(strP);
                        }

                        foreach (List<GePoint3d> list in symbol.ListTracings)
                        {
                              strP = "";
                              // A null tracing list is skipped and takes no number.
                              if (list == null)
                              {
                                    continue;
                              }
                              foreach (GePoint3d p3 in list)
                              {
                                    strP += p3.XString + "," + p3.YString + "," + p3.ZString + ",";
                              }
                              strP = strP.TrimEnd(',');
                              strP = String.Format("_TRACING{0}={1},{2}", ++iLayer, strP, strPZero);
                              infor.Add(strP);
                        }
                        // 每条记录以空行结束      
                        infor.Add("");

                  }

                  // 将结果覆盖到Resutl文本文件(FileMode.Create)中。
                  String strOutPut;
                  using (System.IO.FileStream fs = new System.IO.FileStream(strFile, System.IO.FileMode.Create))
                  {
                        foreach (String info in infor)
                        {
                              // Each line gets CR LF and is encoded as UTF-8 on its own.
                              // Encoding.UTF8.GetBytes adds no byte order mark.
                              strOutPut = info + "\x0d\x0a";
                              Byte[] byteWrite = System.Text.Encoding.UTF8.GetBytes(strOutPut);
                              fs.Write(byteWrite, 0, byteWrite.Length);
                        }
                  }
            }
      }
}
