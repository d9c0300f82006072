/*
 * Draws shapes over the slide picture and handles the form's other UI events. Drawing_MouseUp
 * turns the shape in progress (newPoint, or mousePath for freehand) into one entry in each of five
 * parallel lists: drawImageType, drawingList, regionCollection, pointArray and
 * regionArrayCollection. UndoButton_Click moves the last entry of each list to its Undo twin,
 * RedoButton_Click moves it back, and clearAllShap empties them all. Drawing_Paint and
 * drawShapesOnWindow draw the preview for newType and then every committed shape. The remaining
 * handlers cover keyboard shortcuts on button3, drag-and-drop reordering of slides in listView1,
 * starting and stopping the recorder, and small UI chores.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dalbevex
{
	internal partial class mainForm : System.Windows.Forms.Form
	{
 /// <summary>
 /// Runs on mouse release. Only the left button commits a shape, and only once both corners have
 /// been set. Every branch adds one item to each of the five lists, so their counts stay equal for
 /// undo and redo to pop together. In each branch tempRegion is read right after
 /// Point2Region(tempPointArray), so those two calls must stay in that order.
 /// </summary>
 private void Drawing_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// MousePoint(0, 0) is the reset state, so a zero on any axis of either corner
				// counts as unset. A shape whose corner lies exactly on x = 0 or y = 0 is
				// therefore not committed.
				if (newPoint.StartP.X != 0 & newPoint.StartP.Y != 0 & newPoint.EndP.X != 0 & newPoint.EndP.Y != 0)
				{
					if (e.Button == System.Windows.Forms.MouseButtons.Left)
					{
						switch (newType)
						{
							case ImageType.Point:
                                // A point keeps only its start coordinate, as a one-element array.
                                this.tempPointArray = new Point[] {newPoint.StartP};
								pointArray.Add(tempPointArray);
								Point2Region(tempPointArray);
								regionArrayCollection.Add(tempRegion);
								// Point is a struct, so shifting newPoint.StartP does not change
								// the copy already in tempPointArray. The shift centres the square
								// hit region: a click at (50,40) with lineWidth 2 gives a region
								// at (48,38) of size 8×8.
								newPoint.StartP.Offset(- 2, - 2);

                                regionCollection.Add(new Region(new Rectangle(newPoint.StartP, new Size(((int)(lineWidth)) * 4, ((int)(lineWidth)) * 4))));
								this.drawImageType.Add(ImageType.Point);
								this.drawingList.Add(new DPoint(tempPointArray, newColor, lineWidth));
								break;
							
							case ImageType.Line:
                                // A line keeps both endpoints. Its hit region is a band 20 pixels
                                // wide around the segment.
                                this.tempPointArray = new Point[] {newPoint.StartP, newPoint.EndP};
								pointArray.Add(tempPointArray);
								Point2Region(tempPointArray);
								regionArrayCollection.Add(tempRegion);
								// Compares the slope to 1 to decide how to widen the band. For
								// (10,10) to (20,50), |−40 / −10| = 4, so the line is steep and
								// the band spreads ±10 in x. A shallower line spreads ±10 in y
								// instead. A vertical line divides by zero, gives infinity, and
								// counts as steep.
								if (System.Math.Abs(((float) (newPoint.StartP.Y - newPoint.EndP.Y) / (float) (newPoint.StartP.X - newPoint.EndP.X))) > 1)
								{
									// Path point type 0 starts the figure and each 1 adds a
									// straight segment. The fifth point repeats the first to close
									// the four-sided band.
									this.regionPath = new System.Drawing.Drawing2D.GraphicsPath(new Point[]{new Point(newPoint.StartP.X - 10, newPoint.StartP.Y), new Point(newPoint.StartP.X + 10, newPoint.StartP.Y), new Point(newPoint.EndP.X + 10, newPoint.EndP.Y), new Point(newPoint.EndP.X - 10, newPoint.EndP.Y), new Point(newPoint.StartP.X - 10, newPoint.StartP.Y)}, new byte[]{0, 1, 1, 1, 1});
								}
								else
								{
									this.regionPath = new System.Drawing.Drawing2D.GraphicsPath(new Point[]{new Point(newPoint.StartP.X, newPoint.StartP.Y - 10), new Point(newPoint.EndP.X, newPoint.EndP.Y - 10), new Point(newPoint.EndP.X, newPoint.EndP.Y + 10), new Point(newPoint.StartP.X, newPoint.StartP.Y + 10), new Point(newPoint.StartP.X, newPoint.StartP.Y - 10)}, new byte[]{0, 1, 1, 1, 1});
								}
								// Closing the figure makes the band a filled area, so a Region
								// built from it covers the inside.
								this.regionPath.CloseFigure();
								regionCollection.Add(new Region(regionPath));
								this.drawImageType.Add(ImageType.Line);
								this.drawingList.Add(new DLine(tempPointArray, newColor, lineWidth));
								break;
							
							case ImageType.Rectangle:
								// The rectangle and ellipse branches build the hit region from
								// newPoint.Rect before adding the point data. The order differs
								// from the other branches, but each list still gets exactly one
								// entry.
								regionCollection.Add(new Region(newPoint.Rect));
								this.drawImageType.Add(ImageType.Rectangle);
                                this.tempPointArray = new Point[] {newPoint.StartP, newPoint.EndP};
								pointArray.Add(tempPointArray);
								Point2Region(tempPointArray);
								regionArrayCollection.Add(tempRegion);
								this.drawingList.Add(new DHollowRectangle(tempPointArray, newColor, lineWidth));
								break;
							
							case ImageType.FillRectangle:
								regionCollection.Add(new Region(newPoint.Rect));
								this.drawImageType.Add(ImageType.FillRectangle);
                                this.tempPointArray = new Point[] {newPoint.StartP, newPoint.EndP};
								pointArray.Add(tempPointArray);
								Point2Region(tempPointArray);
								regionArrayCollection.Add(tempRegion);
								this.drawingList.Add(new DFilledRectangle(tempPointArray, newColor, lineWidth, newColor));
								break;
							
							case ImageType.Circle:
                                this.tempPointArray = new Point[] {newPoint.StartP, newPoint.EndP};
								pointArray.Add(tempPointArray);
								this.drawingList.Add(new DHollowCircle(tempPointArray, newColor, lineWidth));
								Point2Region(tempPointArray);
								regionArrayCollection.Add(tempRegion);
								// The start point is the centre and the distance to the end point
								// is the radius. For centre (100,100) and end (130,140), radius =
								// sqrt(900 + 1600) = 50. The hit region is then the square at
								// (50,50) with side 100.
								radius = (int) (System.Math.Sqrt(System.Math.Pow(tempPointArray[0].X - tempPointArray[1].X, 2) + System.Math.Pow(tempPointArray[0].Y - tempPointArray[1].Y, 2)));
								tempPointArray[0].Offset(- radius, - radius);
								diameter = radius * 2;
								regionCollection.Add(new Region(new Rectangle(tempPointArray[0], new Size(diameter, diameter))));
								// Shifts the centre back, so tempPointArray again holds the centre
								// and end point as they were drawn.
								tempPointArray[0].Offset(radius, radius);
								this.drawImageType.Add(ImageType.Circle);
								break;
							
							case ImageType.FillCircle:
                                this.tempPointArray = new Point[] {newPoint.StartP, newPoint.EndP};
								pointArray.Add(tempPointArray);
								this.drawingList.Add(new DFilledCircle(tempPointArray, newColor, lineWidth, newColor));
								Point2Region(tempPointArray);
								regionArrayCollection.Add(tempRegion);
								radius = (int) (System.Math.Sqrt(System.Math.Pow(tempPointArray[0].X - tempPointArray[1].X, 2) + System.Math.Pow(tempPointArray[0].Y - tempPointArray[1].Y, 2)));
								tempPointArray[0].Offset(- radius, - radius);
								diameter = radius * 2;
								regionCollection.Add(new Region(new Rectangle(tempPointArray[0], new Size(diameter, diameter))));
								tempPointArray[0].Offset(radius, radius);
								this.drawImageType.Add(ImageType.FillCircle);
								break;
							
							case ImageType.Ellipse:
								regionCollection.Add(new Region(newPoint.Rect));
								this.drawImageType.Add(ImageType.Ellipse);
                                this.tempPointArray = new Point[] {newPoint.StartP, newPoint.EndP};
								pointArray.Add(tempPointArray);
								Point2Region(tempPointArray);
								regionArrayCollection.Add(tempRegion);
								this.drawingList.Add(new DHollowEllipse(tempPointArray, newColor, lineWidth));
								break;
							
							case ImageType.FillEllipse:
								regionCollection.Add(new Region(newPoint.Rect));
								this.drawImageType.Add(ImageType.FillEllipse);
                                this.tempPointArray = new Point[] {newPoint.StartP, newPoint.EndP};
								pointArray.Add(tempPointArray);
								Point2Region(tempPointArray);
								regionArrayCollection.Add(tempRegion);
								this.drawingList.Add(new DFilledEllipse(tempPointArray, newColor, lineWidth, newColor));
								break;
							
							case ImageType.Path:
								// A freehand stroke is drawn from mousePath. pointArray gets only
								// the start point for it.
								this.drawingList.Add(new DPath(mousePath, newColor, lineWidth));
                                this.tempPointArray = new Point[] {newPoint.StartP};
								pointArray.Add(tempPointArray);
								Point2Region(tempPointArray);
								regionArrayCollection.Add(tempRegion);
								// CloseFigure runs on a clone, so the hit region covers the area
								// enclosed by the stroke while mousePath itself stays open.
								this.regionPath = (System.Drawing.Drawing2D.GraphicsPath) mousePath.Clone();
								this.regionPath.CloseFigure();
								regionCollection.Add(new Region(regionPath));
								this.drawImageType.Add(ImageType.Path);
								break;
						}
						
						// Invalidate makes Drawing_Paint redraw with the new shape. Focus then
						// goes to button3, whose KeyUp handler below holds the keyboard shortcuts.
						this.pictureBox1.Invalidate();
						this.button3.Focus();
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Paints straight onto the picture box window, outside any Paint event. It draws the
		/// preview for the current tool first and then every committed shape in drawingList.
		/// </summary>
		private void  drawShapesOnWindow()
		{
			// This Graphics belongs to this method, which disposes it at the end.
			System.Drawing.Graphics gr = System.Drawing.Graphics.FromHwndInternal(pictureBox1.Handle);
			
			switch (newType)
			{
				
				case ImageType.Point: 
					gr.DrawRectangle(new Pen(newColor, this.lineWidth), new Rectangle(newPoint.StartP, new Size(1, 1)));
					break;
				
				
				case ImageType.Line: 
					gr.DrawLine(new Pen(newColor, this.lineWidth), newPoint.StartP, newPoint.EndP);
					
					break;
				
				case ImageType.Rectangle: 
					gr.DrawRectangle(new Pen(newColor, this.lineWidth), newPoint.Rect);
					break;
				
				case ImageType.FillRectangle: 
					gr.FillRectangle(new SolidBrush(newColor), newPoint.Rect);
					break;
				
				case ImageType.Circle: 
					// A circle is previewed as its radius line from centre to pointer, drawn with
					// a default-width pen. The real circle appears only after Drawing_MouseUp
					// commits it.
					gr.DrawLine(new Pen(newColor), newPoint.StartP, newPoint.EndP);
					
					break;
				
				case ImageType.FillCircle: 
					gr.DrawLine(new Pen(newColor), newPoint.StartP, newPoint.EndP);
					break;
				
				case ImageType.Ellipse: 
					gr.DrawEllipse(new Pen(newColor, this.lineWidth), newPoint.Rect);
					break;
				
				case ImageType.FillEllipse: 
					gr.FillEllipse(new SolidBrush(newColor), newPoint.Rect);
					break;
				
				case ImageType.Path: 
					gr.DrawPath(new Pen(newColor, this.lineWidth), mousePath);
					break;
				
				case ImageType.Polygon: 
					// Polygon and curve tools preview the points gathered so far in tempPoint.
					// Drawing_MouseUp has no branch for these types, so nothing in it commits
					// them.
					tempPoint.DrawList(gr);
					break;
				
				case ImageType.Curve: 
					tempPoint.DrawList(gr);
					break;
				
				case ImageType.ClosedCurve: 
					tempPoint.DrawList(gr);
					break;
			}
			
			// Committed shapes are drawn after the preview, so they paint over it.
			drawingList.DrawList(gr);
			gr.Dispose();
		}
        /// <summary>
        /// Paint handler for the drawing surface. It first syncs the Undo and Redo buttons with
        /// their stacks, then draws the same preview as drawShapesOnWindow, and finally restores
        /// the active tool if it was cleared.
        /// </summary>
        private void Drawing_Paint(object sender, PaintEventArgs e)
        {
            // Every repaint re-derives both buttons' enabled state from the list counts. This is
            // why the undo and redo handlers finish by invalidating and refreshing.
            if (this.drawImageType.Count > 0)
            {
                UndoButton.Enabled = true;
            }
            else
            {
                UndoButton.Enabled = false;
            }
            if (this.drawImageTypeUndo.Count > 0)
            {
                RedoButton.Enabled = true;
            }
            else
            {
                RedoButton.Enabled = false;
            }
            try
            {
                Graphics g = e.Graphics;

                switch (newType)
                {
                    case ImageType.Point:
                        g.DrawRectangle(new Pen(newColor, lineWidth), new Rectangle(newPoint.StartP, new Size(1, 1)));
                        break;
                    case ImageType.Line:
                        // A zero end coordinate means no drag has started yet, so nothing is
                        // previewed.
                        if (newPoint.EndX != 0 && newPoint.EndY != 0)
                        {
                            g.DrawLine(new Pen(newColor, lineWidth), newPoint.StartP, newPoint.EndP);
                        }
                        break;
                    case ImageType.Rectangle:
                        if (newPoint.EndX != 0 && newPoint.EndY != 0)
                        {
                            g.DrawRectangle(new Pen(newColor, lineWidth), newPoint.Rect);
                        }
                        break;
                    case ImageType.FillRectangle:
                        // Filled rectangles use the rectangle's own position as the guard, not the
                        // end point.
                        if (newPoint.Rect.X != 0 && newPoint.Rect.Y != 0)
                        {
                            g.FillRectangle(new SolidBrush(newColor), newPoint.Rect);
                        }
                        break;
                    case ImageType.Circle:
                        if (newPoint.EndX != 0 && newPoint.EndY != 0)
                        {
                            g.DrawLine(new Pen(newColor), newPoint.StartP, newPoint.EndP);
                        }
                        break;
                    case ImageType.FillCircle:
                        if (newPoint.EndX != 0 && newPoint.EndY != 0)
                        {
                            g.DrawLine(new Pen(newColor), newPoint.StartP, newPoint.EndP);
                        }
                        break;
                    case ImageType.Ellipse:
                        if (newPoint.EndX != 0 && newPoint.EndY != 0)
                        {
                            g.DrawEllipse(new Pen(newColor, lineWidth), newPoint.Rect);
                        }
                        break;
                    case ImageType.FillEllipse:
                        if (newPoint.EndX != 0 && newPoint.EndY != 0)
                        {
                            g.FillEllipse(new SolidBrush(newColor), newPoint.Rect);
                        }
                        break;
                    case ImageType.Path:
                        // The freehand path and the point are drawn with no guard; an empty
                        // mousePath simply draws nothing.
                        g.DrawPath(new Pen(newColor, lineWidth), mousePath);
                        break;
                    case ImageType.Polygon:
                        tempPoint.DrawList(g);
                        break;
                    case ImageType.Curve:
                        tempPoint.DrawList(g);
                        break;
                    case ImageType.ClosedCurve:
                        tempPoint.DrawList(g);
                        break;
                }
                // Drawn last, inside the same try, so committed shapes sit on top of the preview.
                drawingList.DrawList(g);
            }
            catch
            {
            }
            // When no tool is set, for example right after clearAllShap, the tool is read back
            // from the grpTool button whose foreground is red. The loop does not stop at the first
            // match, so if several are red, the last one in Controls order wins.
            if (newType == ImageType.Empty)
            {
                foreach (System.Windows.Forms.Control tool in grpTool.Controls)
                {
                    // The colours are compared by their text forms, not as Color values.
                    if (tool.ForeColor.ToString() == Color.Red.ToString())
                    {
                        switch (tool.Name.ToLower())
                        {
                            case "addline":
                                this.newType = ImageType.Line;
                                break;
                            case "addcircle":
                                this.newType = ImageType.Circle;
                                break;
                            case "addhollowellipse":
                                this.newType = ImageType.Ellipse;
                                break;
                            case "addfillcircle":
                                this.newType = ImageType.FillCircle;
                                break;
                            case "addfillellipse":
                                this.newType = ImageType.FillEllipse;
                                break;
                            case "addfillrectangle":
                                this.newType = ImageType.FillRectangle;
                                break;
                            case "addpath":
                                this.newType = ImageType.Path;
                                break;
                            case "addhollowrectangle":
                                this.newType = ImageType.Rectangle;
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Starts every shape list and its Undo twin again from empty, removes all text boxes
        /// hosted in pictureBox1, and disables both buttons. Setting newType to Empty lets the next
        /// Paint pick the tool again from the red button in grpTool.
        /// </summary>
        private void clearAllShap()
        {
            // Holds the same form-instance lock as UndoButton_Click.
            lock (this)
            {
                newPoint = new MousePoint(0, 0);
                mousePath = new System.Drawing.Drawing2D.GraphicsPath();
                pointCollection = new System.Collections.ArrayList();
                tempPoint = new DShapeList();
                pointArray = new PointArrayCollection();
                regionArrayCollection = new NewRegionArray();
                regionArrayCollectionUndo = new NewRegionArray();
                regionCollection = new NewRegion();
                regionCollectionUndo = new NewRegion();
                drawingList = new DShapeList();
                drawingListUndo = new DShapeList();
                pointArrayUndo = new PointArrayCollection();
                cusTextArrayUnDo = new System.Collections.ArrayList();
                cusTextArray = new System.Collections.ArrayList();
                newType = ImageType.Empty;
                drawImageTypeUndo.Clear();
                drawImageType.Clear();
                pictureBox1.Controls.Clear();
                UndoButton.Enabled = false;
                RedoButton.Enabled = false;
                pictureBox1.Invalidate();
            }
        }
        /// <summary>
        /// Undoes the last action recorded in drawImageType. A cusText entry takes back the last
        /// TextBox. Any other type moves the last item of drawingList, regionCollection, pointArray
        /// and regionArrayCollection to their Undo twins. This relies on Drawing_MouseUp keeping
        /// those four lists equal in length.
        /// </summary>
        private void UndoButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (drawImageType.Count != 0)
                {
                    lock (this)
                    {
                        // The type is copied to the redo stack first. RedoButton_Click reads it
                        // from there to decide which lists to restore.
                        this.drawImageTypeUndo.Add(drawImageType[this.drawImageType.Count - 1]);
                     
                        if (drawImageType[this.drawImageType.Count - 1] == ImageType.cusText)
                        {
                            // The TextBox is removed from pictureBox1 but kept in
                            // cusTextArrayUnDo, so redo can add the same control back.
                            pictureBox1.Controls.Remove((System.Windows.Forms.TextBox)cusTextArray[cusTextArray.Count - 1]);
                            cusTextArrayUnDo.Add(cusTextArray[cusTextArray.Count - 1]);
                            cusTextArray.RemoveAt(cusTextArray.Count - 1);
                        }
                        else
                        {
                            drawingListUndo.Add(this.drawingList[this.drawingList.Count - 1]);
                            drawingList.RemoveAt(this.drawingList.Count - 1);
                            regionCollectionUndo.Add(this.regionCollection[this.regionCollection.Count - 1]);
                            regionCollection.RemoveAt(regionCollection.Count - 1);
                            pointArrayUndo.Add(pointArray[pointArray.Count - 1]);
                            pointArray.RemoveAt(pointArray.Count - 1);
                            regionArrayCollectionUndo.Add(regionArrayCollection[regionArrayCollection.Count - 1]);
                            regionArrayCollection.RemoveAt(regionArrayCollection.Count - 1);
                            // Clears the in-progress points and path so the next Paint does not
                            // draw a preview of the shape just undone.
                            newPoint = new MousePoint(0, 0);
                            mousePath = new System.Drawing.Drawing2D.GraphicsPath();
                        }
                    }
                    // The type entry is removed only after the lists it describes have been
                    // handled.
                    this.drawImageType.RemoveAt(this.drawImageType.Count - 1);
                    this.pictureBox1.Invalidate();
                }
            }
            catch
            {
            }
            // Runs even when nothing was undone, so the button states are re-evaluated in Paint
            // straight away.
            pictureBox1.Invalidate();
            this.Refresh();
        }

        /// <summary>
        /// Mirrors UndoButton_Click. It takes the last type from drawImageTypeUndo and moves the
        /// matching TextBox, or the four shape items, back onto the live lists.
        /// </summary>
        private void RedoButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.drawImageTypeUndo.Count != 0)
                {
                    // The type goes back onto drawImageType before branching. The branch reads the
                    // same Undo entry, which is removed only at the end.
                    this.drawImageType.Add(this.drawImageTypeUndo[this.drawImageTypeUndo.Count - 1]);
                    if (this.drawImageTypeUndo[this.drawImageTypeUndo.Count - 1] == ImageType.cusText)
                    {
                        pictureBox1.Controls.Add((System.Windows.Forms.TextBox)cusTextArrayUnDo[cusTextArrayUnDo.Count - 1]);
                        cusTextArray.Add(cusTextArrayUnDo[cusTextArrayUnDo.Count - 1]);
                        cusTextArrayUnDo.RemoveAt(cusTextArrayUnDo.Count - 1);

                    }
                    else
                    {
                        // Restores the four lists in the same order undo emptied them, so their
                        // counts stay equal.
                        drawingList.Add(this.drawingListUndo[this.drawingListUndo.Count - 1]);
                        drawingListUndo.RemoveAt(this.drawingListUndo.Count - 1);

                        regionCollection.Add(this.regionCollectionUndo[this.regionCollectionUndo.Count - 1]);
                        regionCollectionUndo.RemoveAt(regionCollectionUndo.Count - 1);

                        pointArray.Add(pointArrayUndo[pointArrayUndo.Count - 1]);
                        pointArrayUndo.RemoveAt(pointArrayUndo.Count - 1);

                        regionArrayCollection.Add(this.regionArrayCollectionUndo[this.regionArrayCollectionUndo.Count - 1]);
                        regionArrayCollectionUndo.RemoveAt(regionArrayCollectionUndo.Count - 1);
                    }
                    drawImageTypeUndo.RemoveAt(this.drawImageTypeUndo.Count - 1);

                    this.pictureBox1.Invalidate();
                }
            }
            catch
            {
            }
            pictureBox1.Invalidate();
            this.Refresh();
        }
		/// <summary>
		/// Saves the new pen width to the ini file through ini1, then updates lineWidth. The new
		/// width applies to shapes and previews drawn from now on.
		/// </summary>
		private void  lineWidthUpDown_ValueChanged(System.Object sender, System.EventArgs e)
		{
			//将线宽保存在Ini文件中。
            ini1.IniWriteValue("效果", "画笔宽度", System.Convert.ToString(lineWidthUpDown.Value));
			this.lineWidth = (float) lineWidthUpDown.Value;
		}

        private void button3_KeyUp(object sender, KeyEventArgs e)
        {
            // Branch order decides which shortcut wins. Ctrl+Alt+J, F2, Ctrl+Alt+P, Ctrl+Alt+L and
            // the page keys are checked first. So Ctrl+Alt+L opens the context menu and never
            // reaches the Alt+L line tool below.
            if (e.Control == true && e.Alt == true && e.KeyCode == Keys.J)
            {
                转换成jpg文件ToolStripMenuItem_Click(null, null);
            }
            else if (e.KeyCode == Keys.F2)
            {
                当前另存为jpg文件ToolStripMenuItem_Click(null, null);
            }
            else
                if (e.Control == true && e.Alt == true && e.KeyCode == Keys.P)
                {
                    转换成PowerPoint文件ToolStripMenuItem_Click(null, null);
                }
                else if (e.Control == true && e.Alt == true && e.KeyCode == Keys.L)
                {
                    contextMenuStrip1.Show();//呼出菜单
                }
                else if (e.KeyCode == Keys.PageUp)
                {
                    Prevbutton_Click(null, null);
                }
                else if (e.KeyCode == Keys.PageDown)
                {
                    Nextbutton_Click(null, null);
                }
                else if (e.KeyCode == Keys.Home)
                {
                    Fristbutton_Click(null, null);
                }
                else if (e.KeyCode == Keys.End)
                {
                    Lastbutton_Click(null, null);
                }
                //设置快捷键画笔等。
                else if (激活画笔checkBox1.Checked)
            {
                if (e.Alt == true && e.KeyCode == Keys.E)
                {
                    AddHollowEllipse_Click(AddHollowEllipse,null);
                } //空心椭圆
                else if (e.Alt == true && e.KeyCode == Keys.C)
                {
                    AddCircle_Click(AddCircle, null);
                } //空心圆

                else if (e.Alt == true && e.KeyCode == Keys.L)
                {
                    AddLine_Click(AddLine, null);
                } //线

                else if (e.Alt == true && e.KeyCode == Keys.P)
                {
                    AddPath_Click(AddPath, null);
                } //笔型

                else if (e.Alt == true && e.KeyCode == Keys.R)
                {
                    AddHollowRectangle_Click(AddHollowRectangle, null);
                } //空心矩形

                else if (e.Control == true && e.KeyCode == Keys.C)
                {
                    AddFillCircle_Click(AddFillCircle, null);
                } //实心圆

                else if (e.Control == true && e.KeyCode == Keys.E)
                {
                    AddFilledEllipse_Click(AddFilledEllipse, null);
                }//实心椭圆

                else if (e.Control == true && e.KeyCode == Keys.R)
                {
                    AddFilledRectangle_Click(AddFilledRectangle, null);
                } //实心矩形

                //设置画笔的宽度。alt+加号与Alt+减号。

                else if (e.Control == true && e.KeyCode == Keys.Y)
                {
                    RedoButton_Click(RedoButton, null);
                }
                else if (e.Control == true && e.KeyCode == Keys.Z)
                {
                    UndoButton_Click(UndoButton, null);
                }
                else if (e.Alt == true && e.KeyCode == Keys.Add)
                {
                    // Value is decimal, so ++ adds exactly 1. The bound check keeps it within
                    // Minimum and Maximum, and the handler is then called to save and apply the
                    // width.
                    if (this.lineWidthUpDown.Value < this.lineWidthUpDown.Maximum)
                        this.lineWidthUpDown.Value++;
                    this.lineWidthUpDown_ValueChanged(null, null);
                }
                else if (e.Alt == true && e.KeyCode == Keys.Up)
                {
                    if (this.lineWidthUpDown.Value < this.lineWidthUpDown.Maximum)
                        this.lineWidthUpDown.Value++;
                    this.lineWidthUpDown_ValueChanged(null, null);
                }
                else if (e.Alt == true && e.KeyCode == Keys.Subtract)
                {
                    if (this.lineWidthUpDown.Value > this.lineWidthUpDown.Minimum)
                        this.lineWidthUpDown.Value--;
                    this.lineWidthUpDown_ValueChanged(null, null);
                }
                else if (e.Alt == true && e.KeyCode == Keys.Down)
                {
                    if (this.lineWidthUpDown.Value > this.lineWidthUpDown.Minimum)
                        this.lineWidthUpDown.Value--;
                    this.lineWidthUpDown_ValueChanged(null, null);
                }
            }

        }

        /// <summary>
        /// Copies the menu item's checked state to the checkbox, then calls the checkbox handler
        /// directly so its effects run.
        /// </summary>
        private void 激活画笔ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            激活画笔checkBox1.Checked = 激活画笔ToolStripMenuItem.Checked;
            激活画笔checkBox1_CheckedChanged(激活画笔checkBox1,null);
        }

        /// <summary>
        /// A checked menu item selects manual timing; unchecked selects automatic. The matching
        /// radio-button handler is then called directly.
        /// </summary>
        private void 手动ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (手动ToolStripMenuItem.Checked == true)
            {
                manualTimeRadioButton2.Checked = true;
                timeRadioButton2_CheckedChanged(sender, e);
            }
            else
            {
                autoTimeRadioButton1.Checked = true;
                timeRadioButton1_CheckedChanged(sender, e);
            }
        }

        /// <summary>
        /// AboutForm gets 1 when logined is true and 0 otherwise. The form is disposed once its
        /// modal dialog closes.
        /// </summary>
        private void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm form;
            if (logined)
            {
                form = new AboutForm(1);
            }
            else
            {
                form = new AboutForm(0);
            }
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// Keeps the recorder's capture rectangle in step with the window. It also re-centres
        /// button3 vertically in panel1.
        /// </summary>
        private void mainForm_Resize(object sender, EventArgs e)
        {
            try
            {
                if (recorder != null)
                {
                    switch (recorder.isScreen)
                    {
                        // recorder.isScreen 2 leaves the rectangle as it is. 0 captures
                        // axPicShowX1 from x = 3. 1 builds screen coordinates from the form
                        // location plus the splitter and panel offsets, with the same fixed
                        // offsets used when recording starts.
                        case 2:
                            break;
                        case 0:
                            recorder.setWindow(3, 0, axPicShowX1.Width, axPicShowX1.Height);
                            break;
                        case 1:
                            recorder.setWindow(this.splitContainer1.Panel2.Left + 5 + this.Location.X + panel1.Width, this.splitContainer1.Panel2.Top + this.Location.Y + 28, axPicShowX1.Width - 1, axPicShowX1.Height);
                            break;
                    }
                }
            }
            catch
            {
            }
            //当窗体发生变化时，播放按钮与停止按钮可能会位置变化
            button3.Location = new Point(0, (panel1.Height - button3.Height) / 2);

        }

        /// <summary>
        /// Cycles the progress bar in steps of 10. 90 goes to 100, and the next tick sees a value
        /// above 90 and resets it to 0.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                // Handles pending window messages on each tick.
                Application.DoEvents();
                if (toolStripProgressBar1.Value > 90)
                {
                    toolStripProgressBar1.Value = 0;
                }
                else
                {
                    toolStripProgressBar1.Value = toolStripProgressBar1.Value + 10;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops auto-advance and jumps to the first selected slide.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            timer1.Stop();
            if (listView1.SelectedItems.Count > 0)
            {
                showNextPic(listView1.SelectedIndices[0]);
            }
        }

        /// <summary>
        /// The dragged ListViewItem itself is the drag data; myListView_DragDrop reads it back by
        /// type.
        /// </summary>
        private void myListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            listView1.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Auto-advance is slowed tenfold while a slide is dragged over the list. Leaving the list
        /// or the drop restores it from trackBar1, in seconds times 1000.
        /// </summary>
        private void myListView_DragEnter(object sender, DragEventArgs e)
        {
            timer1.Interval = timer1.Interval * 10;
            // Accepts whatever effect the drag source allows, which is Move here.
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Places the insertion mark at the item nearest the pointer. The mark goes after that item
        /// when the pointer is over its right half.
        /// </summary>
        private void myListView_DragOver(object sender, DragEventArgs e)
        {
            Point point = listView1.PointToClient(new Point(e.X, e.Y));
            // The pointer arrives in screen coordinates and must be converted to list coordinates
            // first. NearestIndex returns -1 when no item is near, and that hides the mark.
            int index = listView1.InsertionMark.NearestIndex(point);


            if (index > -1)
            {
                Rectangle itemBounds = listView1.GetItemRect(index);
                // For an item with left 0 and width 80, a pointer at x = 50 is past the midpoint
                // of 40, so the mark appears after it.
                if (point.X > itemBounds.Left + itemBounds.Width / 2)
                {
                    listView1.InsertionMark.AppearsAfterItem = true;
                }
                else
                {
                    listView1.InsertionMark.AppearsAfterItem = false;
                }
            }
            listView1.InsertionMark.Index = index;
        }

        /// <summary>
        /// Hides the mark and restores the auto-advance interval that DragEnter lengthened.
        /// </summary>
        private void myListView_DragLeave(object sender, EventArgs e)
        {
            listView1.InsertionMark.Index = -1;
            timer1.Interval = trackBar1.Value * 1000;
        }

        /// <summary>
        /// Moves a slide by inserting a copy at the target and then removing the original.
        /// Pictures, PictureFiles and listView1 are parallel and must be reordered identically. When
        /// the target is at or before the source, the insert pushes the original down one place, so
        /// it is removed at source + 1. Moving item 5 to 2 inserts at 2 and removes at 6. Moving
        /// item 2 to 5 inserts at 5, removes at 2, and the slide ends at index 4.
        /// </summary>
        private void myListView_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Without a visible mark there is no target, so nothing is moved.
                int targetIndex = listView1.InsertionMark.Index;
                if (targetIndex == -1)
                {
                    return;
                }
                // A mark after an item means inserting one place further down.
                if (listView1.InsertionMark.AppearsAfterItem)
                {
                    targetIndex++;
                }
                ListViewItem selectedLVI = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                int removeIndex = targetIndex <= selectedLVI.Index ? selectedLVI.Index + 1 : selectedLVI.Index;
                picInfo picture = (picInfo)Pictures[selectedLVI.Index];
                Pictures.Insert(targetIndex, picture);
                Pictures.RemoveAt(removeIndex);

                string picturePath = (string)PictureFiles[selectedLVI.Index];
                PictureFiles.Insert(targetIndex, picturePath);
                PictureFiles.RemoveAt(removeIndex);

                // Keeps CurPicture on the same slide when the dragged one crosses it, is dropped at
                // it or is it. For example, with source 1, current 3 and target 5, the current
                // slide moves from 3 to 2.
                if (CurPicture < targetIndex && selectedLVI.Index < CurPicture)
                {
                    CurPicture--;
                }
                else if (CurPicture >= targetIndex && selectedLVI.Index > CurPicture)
                {
                    CurPicture++;
                }
                else if (selectedLVI.Index == CurPicture)
                {
                    // When the dragged slide is the current one, CurPicture follows it. Moving
                    // current slide 2 to target 5 gives 4, because removing the original shifts it
                    // up. Moving it to target 0 gives 0.
                    CurPicture = targetIndex <= CurPicture ? targetIndex : targetIndex - 1;
                }
                // The list view inserts a clone and then removes the original by reference, so no
                // removal index is needed here. Focus goes to the new copy.
                listView1.Items.Insert(targetIndex, (ListViewItem)selectedLVI.Clone());
                listView1.Items[targetIndex].Focused = true;

                listView1.Items.Remove(selectedLVI);
            }
            catch
            {
            }
            // Restores the auto-advance interval and hides the mark once the drop has been
            // handled.
            timer1.Interval = trackBar1.Value * 1000;
            listView1.InsertionMark.Index = -1;
        }

        /// <summary>
        /// The menu item's own text holds the recording state. With one text it starts recording
        /// and switches to the other; with the other it switches back.
        /// </summary>
        private void 录制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (录制ToolStripMenuItem.Text == "录制")
            {
                try
                {
                    // Saves TopMost and whether timer1 was running before stopping the timer, so
                    // those settings are available to restore later.
                    SaveSetting("TopMost", Convert.ToString(TopMost));
                    SaveSetting("timer1.Enabled", Convert.ToString(timer1.Enabled));
                    timer1.Stop();
                    this.WindowState = FormWindowState.Maximized;//窗体全屏显示
                    recorder = new my录制class();
                    ////////////开始录制了。
                    录制ToolStripMenuItem.Text = "暂停录制";
                    // The full-screen choice picks between the same two capture rectangles that
                    // mainForm_Resize uses for isScreen 0 and 1.
                    if (全屏ToolStripMenuItem.Checked == true)
                    {
                        recorder.setWindow(3, 0, axPicShowX1.Width, axPicShowX1.Height);
                    }
                    else
                    {
                        recorder.setWindow(this.splitContainer1.Panel2.Left + 5 + this.Location.X + panel1.Width, this.splitContainer1.Panel2.Top + this.Location.Y + 28, axPicShowX1.Width - 1, axPicShowX1.Height);
                    }
                    // Subscribes to the recorder's two events before showing its window.
                    recorder.eventEnableTime1 += new my录制class.eventEnableTime(recorder_eventEnableTime1);
                    recorder.CaptureTimeEnable1 += new my录制class.CaptureTimeEnable(recorder_CaptureTimeEnable);
                    recorder.Show();
                    timer1.Stop();
                }
                catch
                {
                }
            }
            else
            {
                // Stopping keeps the recorder object, so recorder stays non-null and
                // mainForm_Resize keeps updating its rectangle. Its window is restored to normal
                // size and shown again.
                录制ToolStripMenuItem.Text = "录制";
                timer1.Stop();
                TopMost = false;
                if (recorder != null)
                {
                    try
                    {
                        recorder.WindowState = FormWindowState.Normal;
                        recorder.Show();
                    }
                    catch
                    {
                    }
                    
                }

            }
        }
	}
	 
}
