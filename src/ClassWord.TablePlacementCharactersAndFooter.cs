/*
 * Checks one grading rule against a Word document through interop and returns its score. Each
 * method calls getruler(r), then reads positions from strStar and strEnd and parameters from
 * strOld and strNew1 to strNew3. The two table methods compare cell heights, widths or paragraph
 * alignment over a cell range, Wenben_zhiFuxg checks font effects and borders on a paragraph or a
 * located piece of text, and Yemian_Yejiao checks the first field in the footer. A failed check
 * calls WriteError with strBackError and strError and yields 0. The table methods share PubScor to
 * bank the scores of linked rules until an unlinked rule collects them.
 */
using System;
using System.Data;
using Word=Microsoft.Office.Interop.Word;
namespace GalneRa
{
	partial class ClassWord
	{
		/// <summary>
		/// 表格-表格整体定位
		/// </summary>
		/// <param name="doc">word文档</param>
		/// <param name="r">规则数据行</param>
		/// <returns></returns>
		private float Biaoge_BiaoGeZDTZ(Word.Document doc,DataRow r)
		{
			// A missing rule row is reported through WriteError and scores 0; every failing check
			// below ends the same way.
			if(r==null){WriteError(strBackError,strError);return 0;}
			// Runs before any rule field is read, since strStar, strEnd, strOld, strNew2 and
			// fltScor below are taken as this row's values.
			getruler(r);
			char[] splitchar={'-'};
			// Here strStar and strEnd are each 'table-column-row', e.g. '1-2-1' to '1-2-4' means
			// table 1, column 2, rows 1 to 4.
			string[] strS=strStar.Split(splitchar);
			string[] strE=strEnd.Split(splitchar);
			int iRow=0;
			int iCol=0;
			int iNum1=0,iNum2=0;
			int iRowS=0,iRowE=0,iColS=0,iColE=0;
			float fltH=0;
			int isum1=0;
			int sum1=0;
			if(strS.Length!=3||strE.Length!=3){WriteError(strBackError,strError);return 0;}
			if(doc.Tables.Count<1)
			{
				WriteError(strBackError,strError);return 0;
			}
			// Every end component must be at least its start component, so start '1-3-2' with end
			// '1-2-5' is rejected even though the rows grow.
			if(Convert.ToInt32(strE[0])<Convert.ToInt32(strS[0])||Convert.ToInt32(strE[1])<Convert.ToInt32(strS[1])||Convert.ToInt32(strE[2])<Convert.ToInt32(strS[2]))
			{WriteError(strBackError,strError);return 0;}
			iNum1=Convert.ToInt32(strS[0]);//第几个表格
			iRowS=Convert.ToInt32(strS[2]);//开始行
			iColS=Convert.ToInt32(strS[1]);//开始列
			iNum2=Convert.ToInt32(strE[0]);//第几个表格
			iRowE=Convert.ToInt32(strE[2]);//结束行
			iColE=Convert.ToInt32(strE[1]);//结束列
			fltH=0;iRow=0;iCol=0;
			isum1=0;sum1=0;
			try
			{
				if(doc.Tables.Count<1||doc.Tables.Count<Convert.ToInt32(iNum1))
				{
					WriteError(strBackError,strError);
					return 0;
				}
				if(strOld=="平均分布各行")
				{
					// Rows mode takes the first cell's height as the reference; each row from
					// iRowS to iRowE in column iColS must match it exactly, so for rows 1..4 sum1
					// ends at 4 and isum1 must also reach 4.
					iCol=iColS;fltH=doc.Tables[iNum1].Cell(iRowS,iCol).Range.Cells.Height;
					for(iRow=iRowS;iRow<=iRowE;iRow++)
					{
						if(doc.Tables[iNum1].Cell(iRow,iCol).Range.Cells.Height==fltH)
						{isum1+=1;}
						sum1+=1;
					}
				}
				else if(strOld=="平均分布各列")
				{
					// Columns mode walks row iRowS across iColS..iColE and compares each width to
					// the first column's width, which is taken inside the loop on its first pass.
					iRow=iRowS;
					for(iCol=iColS;iCol<=iColE;iCol++)
					{
						if(iCol==iColS)fltH=doc.Tables[iNum1].Cell(iRow,iCol).Range.Cells.Width;
						if(doc.Tables[iNum1].Cell(iRow,iCol).Range.Cells.Width==fltH)
						{isum1+=1;}
						sum1+=1;
					}
				}
				// If strOld names neither mode, both counters stay at zero and this comparison
				// succeeds.
				if(isum1==sum1)
				{	//添加成绩
					// A linked rule ('关联') banks its score in PubScor and returns 0. An unlinked
					// rule collects the bank: PubScor 2 and fltScor 3 return 5 and reset PubScor
					// to 0.
					if(strNew2=="关联"){PubScor+=fltScor;return 0;}
					fltScor=PubScor+fltScor;PubScor=0;return fltScor;					
				}
				else
				{WriteError(strBackError,strError);return 0;}
				
			}
			catch
			{WriteError(strBackError,strError);return 0;}
		}
		/// <summary>
		/// 表格-数平均对齐方式
		/// </summary>
		/// <param name="doc">word文档</param>
		/// <param name="r">规则数据行</param>
		/// <returns></returns>
		private float Biaoge_ShuiPingDQfs(Word.Document doc,DataRow r)
		{
			int j=0;int i=0;
			int isum1=0,iNum=0;
			int sum1=0;
			if(r==null){WriteError(strBackError,strError);return 0;}
			getruler(r);
			char[] splitchar={'-'};
			// Here the positions are 'table-row-column', the opposite order from
			// Biaoge_BiaoGeZDTZ: '1-2-3' is table 1, row 2, column 3.
			string[] strS=strStar.Split(splitchar);
			string[] strE=strEnd.Split(splitchar);
			int iTblNum=0,iRowS=0,iColS=0,iRowE=0,iColE=0;
			if(strS.Length!=3||strE.Length!=3){WriteError(strBackError,strError);return 0;}
			if(doc.Tables.Count<1)
			{
				WriteError(strBackError,strError);return 0;
			}
			if(Convert.ToInt32(strE[0])<Convert.ToInt32(strS[0])||Convert.ToInt32(strE[1])<Convert.ToInt32(strS[1])||Convert.ToInt32(strE[2])<Convert.ToInt32(strS[2]))
			{WriteError(strBackError,strError);return 0;}
			iTblNum=Convert.ToInt32(strS[0]);//第几个表格
			iRowS=Convert.ToInt32(strS[1]);//开始行
			iColS=Convert.ToInt32(strS[2]);//开始列
			iNum=Convert.ToInt32(strE[0]);//第几个表格
			iRowE=Convert.ToInt32(strE[1]);//结束行
			iColE=Convert.ToInt32(strE[2]);//结束列
			isum1=0;
			// Chinese alignment names become WdParagraphAlignment member names because
			// Convert.ToString on the enum below yields the member name; any other strNew1 is
			// compared as written.
			if(strNew1.Trim()=="左对齐")
				strNew1="wdAlignParagraphLeft";//左对齐
			if(strNew1.Trim()=="居中")
				strNew1="wdAlignParagraphCenter";//居中			
			if(strNew1.Trim()=="右对齐")
				strNew1="wdAlignParagraphRight";//右对齐
			if(strNew1.Trim()=="两端对齐")
				strNew1="wdAlignParagraphJustify";//两端对齐			
			if(strNew1.Trim()=="分散对齐")
				strNew1="wdAlignParagraphDistribute";//分散对齐	

			if(doc.Tables.Count<1||doc.Tables.Count<Convert.ToInt32(iTblNum))
			{
				WriteError(strBackError,strError);
				return 0;
			}
			try
			{
				// Column mode checks columns iColS..iColE in the end row iRowE only; otherwise
				// rows iRowS..iRowE are checked in the end column iColE.
				if(strOld=="列")
				{
					 for(j=iColS;j<=iColE;j++)
					{
						
						if(Convert.ToString(doc.Tables[iTblNum].Cell(iRowE,j).Range.ParagraphFormat.Alignment)==strNew1)
						{isum1+=1;}
						sum1+=1;
					}
				}
				else
				{
					for(i=iRowS;i<=iRowE;i++)
					{
						if(Convert.ToString(doc.Tables[iTblNum].Cell(i,iColE).Range.ParagraphFormat.Alignment)==strNew1)
						{isum1+=1;}
						sum1+=1;
					}
				}
				// Scoring mirrors the table positioning check, except that strNew3 carries the
				// '关联' link flag here.
				if(isum1==sum1)
				{	//添加成绩
					if(strNew3=="关联"){PubScor+=fltScor;return 0;}
					fltScor=PubScor+fltScor;PubScor=0;return fltScor;					
				}
				else
				{WriteError(strBackError,strError);return 0;}
				
			}
			catch
			{WriteError(strBackError,strError);return 0;}
		}
		/// <summary>
		/// 文本-字符修改
		/// </summary>
		/// <param name="doc">word文档</param>
		/// <param name="r">规则数据行</param>
		/// <returns></returns>
		private float Wenben_zhiFuxg(Word.Document doc,DataRow r)
		{
			// Unlike the other checks, a null row returns 0 without calling WriteError.
			if(r==null)return 0;
			getruler(r);
			// All four parameters must be non-blank: strOld is the text to find or '全段落', strNew1
			// the effect, strNew2 which match to check and strNew3 a character count used for
			// 上标/下标.
			if(strOld.Trim().Length<1||strNew1.Trim().Length<1||strNew2.Trim().Length<1||strNew3.Trim().Length<1){WriteError(strBackError,strError);return 0;}
			// strStar and strEnd are paragraph ordinals here; a reversed range returns 0 with no
			// error logged, while an end beyond the paragraph count is an error.
			int iStar=Convert.ToInt32(strStar.Trim());
			int iEnd=Convert.ToInt32(strEnd.Trim());
			if(doc.Paragraphs.Count<iEnd){WriteError(strBackError,strError);return 0;}
			int i=1;
			if(iEnd<iStar){return 0;}
			try
			{
				int delcount=0;//找到的次数
				// count picks the count-th paragraph in the range that contains strOld; only that
				// match has its formatting checked.
				int count=Convert.ToInt32(strNew2.Trim());
				for(int j=iStar;j<=iEnd;j++)
				{int icount=1;int jRule=j;
					//得到段落行数
					int[] p=new int[doc.Paragraphs.Count];//第j段所占的行数
					// p maps each physical paragraph to its ordinal among non-blank paragraphs;
					// blank paragraphs and lone page-break paragraphs (\f) keep 0.
					for(int n=1;n<=doc.Paragraphs.Count;n++)
					{p[n-1]=0;}
					for(int n=1;n<=doc.Paragraphs.Count;n++)
					{
						if(doc.Paragraphs[n].Range.Text.Trim()==""||doc.Paragraphs[n].Range.Text=="\f")
						{}
						else
						{p[n-1]=icount;icount+=1;}
						
					}
					// The rule's j becomes the physical paragraph whose ordinal equals j: for
					// 'Title', '', 'Body', p is [1,0,2] and j=2 becomes 3. jRule keeps the rule
					// index for the loop.
					for(int s=0;s<=p.Length;s++)
					{
						if(p[s]==j)
						{
							j=s+1;
							break;
						}
					}
					//end 得到段落行数		
					if(strOld.Trim()=="全段落")
					{
						// Whole-paragraph mode reads the font flag of the entire paragraph; Word
						// reports 0 for false, -1 for true and wdUndefined for mixed formatting,
						// so only 0 fails.
						switch(strNew1)
						{
							case "删除线":if(doc.Paragraphs[j].Range.Font.StrikeThrough==0)
											  {WriteError(strBackError,strError);return 0;}
											  break;								
							case "双删除线":if(doc.Paragraphs[j].Range.Font.DoubleStrikeThrough==0)
											  {WriteError(strBackError,strError);return 0;}
											  break;
							case "单波浪线":if(doc.Paragraphs[j].Range.Font.Underline==Word.WdUnderline.wdUnderlineNone)
											  {WriteError(strBackError,strError);return 0;}
											  break;
							// Requires exactly the solid dot over the text, compared by enum
							// member name.
							case "着重号":if(Convert.ToString(doc.Paragraphs[j].Range.Font.EmphasisMark)!="wdEmphasisMarkOverSolidCircle")
											  {WriteError(strBackError,strError);return 0;}
											  break;
							case "上标":if(doc.Paragraphs[j].Range.Font.Superscript==0)
											  {WriteError(strBackError,strError);return 0;}
											  break;
							case "下标":if(doc.Paragraphs[j].Range.Font.Subscript==0)
											  {WriteError(strBackError,strError);return 0;}
											  break;
							case "阴影":if(doc.Paragraphs[j].Range.Font.Shadow==0)
											  {WriteError(strBackError,strError);return 0;}
											  break;
							case "空心":if(doc.Paragraphs[j].Range.Font.Outline==0)
											  {WriteError(strBackError,strError);return 0;}
											  break;
							case "阳文":if(doc.Paragraphs[j].Range.Font.Emboss==0)
											  {WriteError(strBackError,strError);return 0;}
											  break;
							case "阴文":if(doc.Paragraphs[j].Range.Font.Engrave==0)
											  {WriteError(strBackError,strError);return 0;}
											  break;
							case "小型大写字母":if(doc.Paragraphs[j].Range.Font.SmallCaps==0)
											  {WriteError(strBackError,strError);return 0;}
											  break;
							case "全部大写字母":if(doc.Paragraphs[j].Range.Font.AllCaps==0)
											  {WriteError(strBackError,strError);return 0;}
											  break;
							case "隐藏文字":if(doc.Paragraphs[j].Range.Font.Hidden==0)
												{WriteError(strBackError,strError);return 0;}
												break;
							default :break;
						}
					}
					else
					{
						// i is the 0-based offset of strOld inside the paragraph text and intnew
						// its end, so the range covers exactly the matched text.
						i=doc.Paragraphs[j].Range.Text.IndexOf(strOld.Trim());
						int intnew=i+strOld.Trim().Length;
						// For 上标/下标 the range starts at the last character of strOld and spans
						// strNew3 characters: in '面积m2' with strOld 'm2' and strNew3 '1', i goes
						// from 2 to 3 and intnew is 4, covering '2'.
						if((strNew1=="上标"||strNew1=="下标")&&i>=0)
						{
							i=i+strOld.Trim().Length-1;
							intnew=i+Convert.ToInt32(strNew3.Trim());
						}
						if(i>=0)
						{
							delcount+=1;
							if(delcount==count)
							{
								// Paragraph-relative offsets become document offsets by adding the
								// text lengths of all earlier paragraphs; with paragraphs of 10
								// and 6 characters before it, i=3 becomes 19.
								for(int k=1;k<j;k++)
								{
									i+=doc.Paragraphs[k].Range.Text.Length;
									intnew+=doc.Paragraphs[k].Range.Text.Length;
								}
								object objstr=i;
								object objstrend=intnew;
								object objfontEnd=intnew+1;
								object objfontBegin=i-1;
								// rag is the target text, ragnew extends it one character to the
								// right and ragold one to the left; each effect must be reported
								// on all three.
								Word.Range rag=doc.Range(ref objstr,ref objstrend);
								Word.Range ragnew=doc.Range(ref objstr,ref objfontEnd);
								Word.Range ragold=doc.Range(ref  objfontBegin,ref objstrend);
								switch(strNew1)
								{
									case "删除线":if(ragnew.Font.StrikeThrough==0||ragold.Font.StrikeThrough==0||rag.Font.StrikeThrough==0)
												  {WriteError(strBackError,strError);return 0;}
												  break;								
									case "双删除线":if(ragnew.Font.DoubleStrikeThrough==0||ragold.Font.DoubleStrikeThrough==0||rag.Font.DoubleStrikeThrough==0)
												  {WriteError(strBackError,strError);return 0;}
										              break;
									case "单波浪线":if(ragnew.Font.Underline==Word.WdUnderline.wdUnderlineNone||ragold.Font.Underline==Word.WdUnderline.wdUnderlineNone||rag.Font.Underline==Word.WdUnderline.wdUnderlineNone)
												  {WriteError(strBackError,strError);return 0;}
											      break;												
									case "着重号":if(ragnew.Font.EmphasisMark==Word.WdEmphasisMark.wdEmphasisMarkNone||ragold.Font.EmphasisMark==Word.WdEmphasisMark.wdEmphasisMarkNone||Convert.ToString(rag.Font.EmphasisMark)!="wdEmphasisMarkOverSolidCircle")
												  {WriteError(strBackError,strError);return 0;}
											      break;											
									case "上标":if(ragnew.Font.Superscript==0||ragold.Font.Superscript==0||rag.Font.Superscript==0)
												  {WriteError(strBackError,strError);return 0;}
											      break;											
									case "下标":if(ragnew.Font.Subscript==0||ragold.Font.Subscript==0||rag.Font.Subscript==0)
												  {WriteError(strBackError,strError);return 0;}
											      break;											
									case "阴影":if(ragnew.Font.Shadow==0||ragold.Font.Shadow==0||rag.Font.Shadow==0)
												  {WriteError(strBackError,strError);return 0;}
											      break;											
									case "空心":if(ragnew.Font.Outline==0||ragold.Font.Outline==0||rag.Font.Outline==0)
												  {WriteError(strBackError,strError);return 0;}
											      break;												
									case "阳文":if(ragnew.Font.Emboss==0||ragold.Font.Emboss==0||rag.Font.Emboss==0)
												  {WriteError(strBackError,strError);return 0;}
											      break;												
									case "阴文":if(ragnew.Font.Engrave==0||ragold.Font.Engrave==0||rag.Font.Engrave==0)
												  {WriteError(strBackError,strError);return 0;}
											      break;										
									case "小型大写字母":if(ragnew.Font.SmallCaps==0||ragold.Font.SmallCaps==0||rag.Font.SmallCaps==0)
												  {WriteError(strBackError,strError);return 0;}
											      break;										
									case "全部大写字母":if(ragnew.Font.AllCaps==0||ragold.Font.AllCaps==0||rag.Font.AllCaps==0)
												  {WriteError(strBackError,strError);return 0;}
											      break;											
									case "隐藏文字":if(ragnew.Font.Hidden==0||ragold.Font.Hidden==0||rag.Font.Hidden==0)
												  {WriteError(strBackError,strError);return 0;}
											      break;
									default :break;
								}//end switch						
								// A second switch handles character borders: '有' needs a border on
								// rag while ragnew reports exactly wdLineStyleNone, and '无' needs
								// none on rag. No effect name above equals '有' or '无', so at most
								// one switch acts.
								switch(strNew1.Trim())
								{
										case "有":if(Convert.ToString(rag.Font.Borders.OutsideLineStyle)=="wdLineStyleNone"||Convert.ToString(ragnew.Font.Borders.OutsideLineStyle)!="wdLineStyleNone")
												 {WriteError(strBackError,strError);return 0;}
											     break;								
										case "无":if(Convert.ToString(rag.Font.Borders.OutsideLineStyle)!="wdLineStyleNone")
												 {WriteError(strBackError,strError);return 0;}
											     break;	
										default :break;
								}//end switch
							} //end if(delcount==count)	
						} //end if(i>=0)					
					}					
					// Restores the rule index after j was replaced by the physical paragraph
					// number.
					j=jRule;
				}//end for
			}
			catch
			{WriteError(strBackError,strError);return 0;}
			// This check returns fltScor directly and does not use the PubScor link.
			return fltScor;
		}
		/// <summary>
		/// 页面-页脚
		/// </summary>
		/// <param name="doc">word文档</param>
		/// <param name="r">规则数据行</param>
		/// <returns></returns>
		private float Yemian_Yejiao(Word.Document doc,DataRow r)
		{
			if(r==null){WriteError(strBackError,strError);return 0;}
			getruler(r);
			try
			{
				// Moves the active window into the current page's footer before the selection is
				// read; the view is not switched back here.
				doc.ActiveWindow.View.SeekView = Word.WdSeekView.wdSeekCurrentPageFooter;
				doc.Select();
				// A selection with no fields fails; otherwise only the first field's type is
				// compared, by WdFieldType member name.
				if(doc.ActiveWindow.Selection.Fields.Count<1)
				{WriteError(strBackError,strError);return 0;}
				switch(strNew1)
				{
					case "插入页码": if(Convert.ToString(doc.ActiveWindow.Selection.Fields[1].Type)!="wdFieldPage")
									 {WriteError(strBackError,strError);return 0;}break;
					case "插入页数": if(Convert.ToString(doc.ActiveWindow.Selection.Fields[1].Type)!="wdFieldNumPages")
									 {WriteError(strBackError,strError);return 0;}break;
					case "插入日期": if(Convert.ToString(doc.ActiveWindow.Selection.Fields[1].Type)!="wdFieldDate")
									 {WriteError(strBackError,strError);return 0;}break;
					case "插入时间": if(Convert.ToString(doc.ActiveWindow.Selection.Fields[1].Type)!="wdFieldTime")
									 {WriteError(strBackError,strError);return 0;}break;
					// An unrecognised strNew1 is an error rather than a pass.
					default:WriteError(strBackError,strError);return 0;
				}
			}
			catch
			{WriteError(strBackError,strError);return 0;}
			return fltScor;
		}
	}
}
