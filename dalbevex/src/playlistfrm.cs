/*
 * Edits a play list of media files and the play mode in a dialog. The constructor loads up to
 * maxItem elements through playElementIO into PlayItemArrary and mirrors them into lvY, one row
 * per element with its index and beiZhu. It then checks the radio button that matches the registry
 * value playMode. The add, move and remove handlers change PlayItemArrary and lvY together so that
 * row i shows element i, and each one enables the save button. Saving writes the whole list, then
 * the queued updateListElement records, then playCount and playMode to the registry. The OK button
 * offers to save first while changes are pending.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb; 
using WMPLib;
using System.Data;
using Microsoft.Win32; 


namespace dalbevex
{
    public class playlistfrm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Holds the play order. Index i here must match row i of lvY, because every handler uses
        /// the selected row index to address this list.
        /// </summary>
        public ArrayList PlayItemArrary;
        /// <summary>
        /// Queues one record per added file until the save button writes them all and clears the
        /// queue.
        /// </summary>
        ArrayList updateItemArray;
        ListViewItem listviewitem;
        /// <summary>
        /// Scratch field that several handlers reuse, so its value only means something inside the
        /// handler that just set it.
        /// </summary>
        playElement playItem;
        private string path = Application.StartupPath;
        XmlDataBase xd = new XmlDataBase();
        /// <summary>
        /// Caps how many stored elements are loaded. For example, 150 stored elements leave 100 in
        /// the list.
        /// </summary>
        int maxItem=100;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Button btn确定;
		private System.Windows.Forms.Button btn保存;
		private System.Windows.Forms.Button btn上移;
		private System.Windows.Forms.Button btn下移;
		private System.Windows.Forms.ListView lvY;
		private System.Windows.Forms.ColumnHeader lvxxmc;
		private System.Windows.Forms.Button btn剔出;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button button取消;
		private System.Windows.Forms.Button btn添加;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton 停止radioButton;
		private System.Windows.Forms.RadioButton 随机radioButton;
		private System.Windows.Forms.RadioButton 顺序radioButton;
		
		/// <summary>
		/// The two lists must exist before createPlayItemArrary fills one of them and
		/// arrayTolistview reads it. An empty playMode is treated as "0". Any number other than 0,
		/// 1 or 2 leaves all three radio buttons unchecked.
		/// </summary>
		public playlistfrm()
		{
		    
			InitializeComponent();

			updateItemArray=new ArrayList();
		    PlayItemArrary=new ArrayList();
            createPlayItemArrary();
            arrayTolistview();
            string playMode=LoadSetting("playMode");
            if(playMode.Length<1){playMode="0";}
            int mode=Convert.ToInt16(playMode);
            switch(mode)
            {
                case 0:
                    this.停止radioButton.Checked=true;
                    break;
                case 1:
                    this.随机radioButton.Checked=true;
                    break;
                case 2:
                    this.顺序radioButton.Checked=true;
                    break;
            }

		}
        /// <summary>
        /// Appends rows without clearing lvY, so callers clear it first. For three elements the
        /// first column reads "0", "1", "2" and the second column shows each element's beiZhu.
        /// </summary>
        private void arrayTolistview()
        {
            int n=0;
            for(n=0;n<PlayItemArrary.Count;n++)
            {
                playItem=(playElement)PlayItemArrary[n];
                listviewitem =new System.Windows.Forms.ListViewItem(n.ToString());
                listviewitem.SubItems.Add(playItem.beiZhu);
                this.lvY.Items.Add(listviewitem);
            }
        }
       
        /// <summary>
        /// If readAll returns null, the list stays empty and no message appears. A non-null array
        /// with no elements shows the "no play task" message instead.
        /// </summary>
        private void createPlayItemArrary()
        {

            PlayItemArrary.Clear();
            playElementIO pio=new playElementIO();
            playElement[] elements=pio.readAll();
            int i=0;
            if(elements!=null)
            {
                for(i=0;i<elements.Length && i<maxItem;i++)
                {
                    PlayItemArrary.Add(elements[i]);
                }
                if(PlayItemArrary.Count==0)
                {
                    MessageBox.Show("没有建立播放任务！");
                }
            }
        }
        /// <summary>
        /// Builds only the controls. PlayItemArrary and updateItemArray stay null and nothing is
        /// loaded.
        /// </summary>
        public playlistfrm(string PKstr)
		{
		     
			InitializeComponent();
		
		}
		
        /// <summary>
        /// Moves the selected element one place up in both lists. lvY_SelectedIndexChanged disables
        /// this button on the first row, so i is at least 1. For example, with row 3 selected, the
        /// row that was at 2 is renumbered "3", the moved row becomes "2", and it is reinserted at
        /// 2. Any exception is swallowed, and save is enabled either way.
        /// </summary>
        private void btn上移_Click(object sender, System.EventArgs e)
        {
            try
            {
            if(this.lvY.SelectedItems.Count>0)
            {
                ListViewItem listitem;
                int i=this.lvY.SelectedIndices[0];
                listitem=this.lvY.Items[i];
                playItem=(playElement)PlayItemArrary[i];
                PlayItemArrary.RemoveAt(i);
                PlayItemArrary.Insert(i-1,playItem);
                this.lvY.Items.RemoveAt(i);
                this.lvY.Items[i-1].SubItems[0].Text=i.ToString();
                listitem.SubItems[0].Text=(i-1).ToString();
                this.lvY.Items.Insert(i-1,listitem);
                this.lvY.Items[i-1].Selected=true;
                this.lvY.Refresh();
                this.lvY.Select();
                }
            }
            catch{}
            this.btn保存.Enabled=true;
        }

        /// <summary>
        /// Mirror of the move up. After the row at i is removed, Items[i] is the former row i+1,
        /// which is renumbered to i. The moved row becomes i+1. For example, selecting row 1 gives
        /// the former row 2 the number "1" and the moved row the number "2".
        /// </summary>
        private void btn下移_Click(object sender, System.EventArgs e)
        {
            try
            {
            if(this.lvY.SelectedItems.Count>0)
            {
                ListViewItem listitem;
                int i=this.lvY.SelectedIndices[0];
                playItem=(playElement)PlayItemArrary[i];
                listitem=this.lvY.Items[i];
                PlayItemArrary.RemoveAt(i);
                PlayItemArrary.Insert(i+1,playItem);
                this.lvY.Items.RemoveAt(i);
                this.lvY.Items[i].SubItems[0].Text=i.ToString();
                listitem.SubItems[0].Text=(i+1).ToString();
                this.lvY.Items.Insert(i+1,listitem);
                this.lvY.Items[i+1].Selected=true;
                this.lvY.Select();
                }
            }
            catch{}
            this.btn保存.Enabled=true;
        }

        private void playlistfrm_Load(object sender, System.EventArgs e)
        {
            lvY.View=System.Windows.Forms.View.Details;
        }
       

        //遍历文件目录，把目录下的所有文件遍历到listview上
        private void AddFileItem(string myPath) 
        {
            DirectoryInfo directory=new DirectoryInfo(myPath);
            FileInfo[] files;
            int i=0;
            try
            {
                // Any exception while listing or reading the files, such as a missing directory,
                // is swallowed.
                files=directory.GetFiles();//得到目录里所有的文件
                string fileName;
                ListViewItem item;
                foreach(FileInfo file in files)
                {
                    //只过滤出视频、音频和gif格式的文件
                    if (file.Name.ToString().ToLower().IndexOf(".mpg")>0|| 
                        file.Name.ToString().ToLower().IndexOf(".wmv")>0||
                        file.Name.ToString().ToLower().IndexOf(".mp3")>0||
                        file.Name.ToString().ToLower().IndexOf(".mpeg")>0||
                        file.Name.ToString().ToLower().IndexOf(".gif")>0||
                        file.Name.ToString().ToLower().IndexOf(".avi")>0 )
                    {

                        fileName="";
                        //读出文件的名字，(不含路径)
                        fileName=file.Name.ToString();
                        item=new System.Windows.Forms.ListViewItem(fileName);
                        
                        // Sizes below 1 MiB show in K with at most one decimal, and larger ones in
                        // M. For example, 1536 bytes gives "1.5 K" and 3145728 bytes gives "3 M".
                        if(file.Length<1024*1024)
                        {
                          item.SubItems.Add((file.Length/(1024.0f)).ToString("0.#")+(" K"));
                        }
                        else
                        {
                          item.SubItems.Add((file.Length/(1024.0f*1024.0f)).ToString("0.#")+(" M"));
                        }
                        item.SubItems.Add(file.CreationTime.ToString("yyyy-MM-dd HH:mm:ss"));

                     i++;
                    }
                }
            }
            catch{} 
            
            
        }
        private void lvY_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
                {
                }

        /// <summary>
        /// Keeps the buttons consistent with the selection. With nothing selected, all three are
        /// off. The first row disables move up and the last row disables move down, so a one-row
        /// list allows only removal.
        /// </summary>
        private void lvY_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
            if(this.lvY.SelectedItems.Count<1)
            {
                this.btn上移.Enabled=false;
                this.btn下移.Enabled=false;
                this.btn剔出.Enabled=false;

            }
            else
            {
                this.btn剔出.Enabled=true;
                if(this.lvY.SelectedIndices[0]==0)
                {
                    this.btn上移.Enabled=false;
                }
                else
                {
                    this.btn上移.Enabled=true;
                }
                if(this.lvY.SelectedIndices[0]==this.lvY.Items.Count-1)
                {
                    this.btn下移.Enabled=false;
                }
                else
                {
                    this.btn下移.Enabled=true;
                }
            }
            }
            catch{}
        }

        /// <summary>
        /// Repeatedly removes the first selected index from both lists until no selection remains.
        /// It then rebuilds lvY so the numbers run without gaps. For example, removing rows 1 and 3
        /// out of 0 to 4 leaves rows numbered 0 to 2.
        /// </summary>
        private void btn剔出_Click(object sender, System.EventArgs e)
        {
            try
            {
                while(this.lvY.SelectedItems.Count>0)
                {
                if(this.lvY.SelectedItems.Count>0)
                {
                    int i=this.lvY.SelectedIndices[0] ;
                    playElement removedItem=(playElement)PlayItemArrary[i];
                    PlayItemArrary.RemoveAt(i);
                    this.lvY.Items.RemoveAt(i);
                }
                }

                this.lvY.Items.Clear();
                this.arrayTolistview();
                this.lvY.Refresh();
                this.lvY.Select();
            }
            catch{}
            // Save is enabled, also when no items remain, so an emptied list can be written.
            this.btn保存.Enabled=true;
  
        }

        /// <summary>
        /// Writes the whole list, then every queued update record, and clears the queue so those
        /// records are not written twice. playMode is stored as 0, 1 or 2 for the 停止, 随机 and 顺序
        /// buttons, the same codes the constructor reads back.
        /// </summary>
        private void btn保存_Click(object sender, System.EventArgs e)
        {
            playElementIO pio=new playElementIO();
            pio.write(PlayItemArrary);
            this.btn保存.Enabled=false;
            updateListElementIO updateIO=new updateListElementIO();
            for(int i=0;i<updateItemArray.Count;i++)
            {
                updateIO.write((updateListElement)updateItemArray[i]);
            }
            updateItemArray.Clear();
            SaveSetting("playCount",PlayItemArrary.Count.ToString());
            if(this.停止radioButton.Checked==true)
                SaveSetting("playMode","0");
            if(this.随机radioButton.Checked==true)
                SaveSetting("playMode","1");
            if(this.顺序radioButton.Checked==true)
                SaveSetting("playMode","2");
        }

        /// <summary>
        /// The add button is disabled while the file dialog is open and re-enabled after it closes,
        /// whether or not a file was chosen.
        /// </summary>
        private void btn添加_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd=null;
            ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Title = "选择一个文件";  
            btn添加.Enabled = false;
            ofd.FileName = "";  
            ofd.Filter = "音频文件 ( *.wma;*.wax;*.mp3;*.m3u ;*.wav)| *.wma;*.wax;*.mp3;*.m3u ;*.wav " 
                + "|视频文件 (*.avi;*.vob;*.dvr-ms;*.wmv;*.wvx;*.asf;*.asx;*.wpl;*.wm;*.wmx;*.wmd ;*.wmz)"
                +"|*.avi;*.vob;*.dvr-ms;*.wmv;*.wvx;*.asf;*.asx;*.wpl;*.wm;*.wmx;*.wmd ;*.wmz" 
                + "|电影文件 (*.mpeg;*.mpg;*.mpe;*.m1v;*.mp2;*.mpv2;*.mp2v*;* .mpa )|" 
                +"*.mpeg;*.mpg;*.mpe;*.m1v;*.mp2;*.mpv2;*.mp2v*;* .mpa "
                +"|所有文件(*.*)|*.*";
          
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                GC.Collect();
                // The new element goes to the end, so its playNo and itemIndex equal the old
                // count. For example, with four items the new one gets index 4. beiZhu keeps the
                // full path that the dialog returns.
                int newIndex=PlayItemArrary.Count;
                playItem=new playElement();
                playItem.playNo=newIndex;
                playItem.playType="MT";
                playItem.itemIndex=newIndex;
                playItem.beiZhu=ofd.FileName;
                PlayItemArrary.Add(playItem);

                // The timestamp is universal time formatted with the "u" pattern.
                updateItemArray.Add(new updateListElement(DateTime.UtcNow.ToString("u"),"播放任务列表",playItem.itemIndex,"添加:MT"+playItem.itemIndex.ToString(),"本机","本机"));
                this.lvY.Items.Clear();
                this.arrayTolistview();
                this.lvY.Refresh();
                this.btn保存.Enabled=true;
            }
            btn添加.Enabled = true;
        }
        /// <summary>
        /// Asks to save only while the save button is enabled, that is, while edits are unsaved.
        /// playCount and playMode are written whatever the answer, so after "No" the registry holds
        /// the count of the list in memory.
        /// </summary>
        private void btn确定_Click(object sender, System.EventArgs e)
        {
            if(this.btn保存.Enabled==true)
            {
                if(MessageBox.Show("要保存吗？","提示",
                    MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                {
                    btn保存_Click(this,null);
                }
            }
            //保存视频和音频的数量
            SaveSetting("playCount",PlayItemArrary.Count.ToString());
            if(this.停止radioButton.Checked==true)
                SaveSetting("playMode","0");
            if(this.随机radioButton.Checked==true)
                SaveSetting("playMode","1");
            if(this.顺序radioButton.Checked==true)
                SaveSetting("playMode","2");
            this.DialogResult = System.Windows.Forms.DialogResult.OK; 
        }

        private void lvY_DoubleClick(object sender, System.EventArgs e)
        {
             int i=this.lvY.SelectedItems.Count;
        }

        /// <summary>
        /// Closes the dialog with Cancel without writing anything.
        /// </summary>
        private void button取消_Click(object sender, System.EventArgs e)
        {
	    	this.DialogResult = System.Windows.Forms.DialogResult.Cancel; 
        }

        /// <summary>
        /// Reads a value under HKEY_LOCAL_MACHINE\Software\新锐幻灯片 and creates the key if it is
        /// missing. A missing value, or any failure such as no write access to HKLM, returns an
        /// empty string.
        /// </summary>
        private string LoadSetting(string strSetting)
        {
            string strReturn="";
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                RegistryKey software = hklm.OpenSubKey("Software",true);
                //在HKEY_LOCAL_MACHINE\Software下 建立名为"新锐幻灯片"的主键，
                //若该主键存在，获取该主键的引用
                RegistryKey key;
                key = software.CreateSubKey("新锐幻灯片");
                strReturn = key.GetValue(strSetting, "").ToString();
                key.Close();
                software.Close();
            }
            catch(System.Exception)
            {
            }
            return strReturn;
        }
        /// <summary>
        /// Returns true when the value was written and false when any step throws. The callers in
        /// this form ignore the result.
        /// </summary>
        private bool SaveSetting(string strSetting,string strValue)
        {
            try
            {
                
                RegistryKey hklm = Registry.LocalMachine;
                RegistryKey software = hklm.OpenSubKey("Software",true);
                //在HKEY_LOCAL_MACHINE\Software下 建立名为"新锐幻灯片"的主键，
                //若该主键存在，获取该主键的引用
                RegistryKey key;
                key = software.CreateSubKey("新锐幻灯片");
                //向主键"新锐幻灯片"中写入数据，键名为"strSetting"的, 键值为"strValue"
                key.SetValue(strSetting, strValue);
                //将修改写入注册表
                key.Close();
                software.Close();
                return true;
            }
            catch(System.Exception)
            {
            }
            return false;

        }
        #region Dispose

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only when called with disposing true are the designer components released before the
			// base form is disposed.
			if (disposing)
			{
				if (null != components)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(playlistfrm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.button取消 = new System.Windows.Forms.Button();
            this.btn确定 = new System.Windows.Forms.Button();
            this.btn保存 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lvY = new System.Windows.Forms.ListView();
            this.lvxxmc = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn添加 = new System.Windows.Forms.Button();
            this.btn剔出 = new System.Windows.Forms.Button();
            this.btn下移 = new System.Windows.Forms.Button();
            this.btn上移 = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.顺序radioButton = new System.Windows.Forms.RadioButton();
            this.随机radioButton = new System.Windows.Forms.RadioButton();
            this.停止radioButton = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button取消);
            this.panel1.Controls.Add(this.btn确定);
            this.panel1.Controls.Add(this.btn保存);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 326);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(535, 45);
            this.panel1.TabIndex = 0;
            // 
            // button取消
            // 
            this.button取消.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button取消.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button取消.Location = new System.Drawing.Point(346, 10);
            this.button取消.Name = "button取消";
            this.button取消.Size = new System.Drawing.Size(75, 23);
            this.button取消.TabIndex = 2;
            this.button取消.Text = "取消";
            this.button取消.UseVisualStyleBackColor = true;
            this.button取消.Click += new System.EventHandler(this.button取消_Click);
            // 
            // btn确定
            // 
            this.btn确定.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn确定.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn确定.Location = new System.Drawing.Point(448, 10);
            this.btn确定.Name = "btn确定";
            this.btn确定.Size = new System.Drawing.Size(75, 23);
            this.btn确定.TabIndex = 1;
            this.btn确定.Text = "确定";
            this.btn确定.UseVisualStyleBackColor = true;
            this.btn确定.Click += new System.EventHandler(this.btn确定_Click);
            // 
            // btn保存
            // 
            this.btn保存.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn保存.Enabled = false;
            this.btn保存.Location = new System.Drawing.Point(244, 10);
            this.btn保存.Name = "btn保存";
            this.btn保存.Size = new System.Drawing.Size(75, 23);
            this.btn保存.TabIndex = 0;
            this.btn保存.Text = "保存";
            this.btn保存.UseVisualStyleBackColor = true;
            this.btn保存.Click += new System.EventHandler(this.btn保存_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lvY);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(452, 326);
            this.panel2.TabIndex = 1;
            // 
            // lvY
            // 
            this.lvY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvY.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvxxmc,
            this.columnHeader1});
            this.lvY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvY.Font = new System.Drawing.Font("宋体", 11F);
            this.lvY.FullRowSelect = true;
            this.lvY.GridLines = true;
            this.lvY.HideSelection = false;
            this.lvY.Location = new System.Drawing.Point(0, 0);
            this.lvY.Name = "lvY";
            this.lvY.Size = new System.Drawing.Size(452, 326);
            this.lvY.TabIndex = 0;
            this.lvY.UseCompatibleStateImageBehavior = false;
            this.lvY.View = System.Windows.Forms.View.Details;
            this.lvY.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvY_ColumnClick);
            this.lvY.SelectedIndexChanged += new System.EventHandler(this.lvY_SelectedIndexChanged);
            this.lvY.DoubleClick += new System.EventHandler(this.lvY_DoubleClick);
            // 
            // lvxxmc
            // 
            this.lvxxmc.Text = "顺号";
            this.lvxxmc.Width = 55;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "文件";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader1.Width = 400;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.btn添加);
            this.panel3.Controls.Add(this.btn剔出);
            this.panel3.Controls.Add(this.btn下移);
            this.panel3.Controls.Add(this.btn上移);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(455, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(80, 326);
            this.panel3.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.停止radioButton);
            this.groupBox1.Controls.Add(this.随机radioButton);
            this.groupBox1.Controls.Add(this.顺序radioButton);
            this.groupBox1.Location = new System.Drawing.Point(3, 78);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(74, 100);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "播放方式";
            // 
            // btn添加
            // 
            this.btn添加.Image = ((System.Drawing.Image)(resources.GetObject("btn添加.Image")));
            this.btn添加.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn添加.Location = new System.Drawing.Point(12, 184);
            this.btn添加.Name = "btn添加";
            this.btn添加.Size = new System.Drawing.Size(56, 23);
            this.btn添加.TabIndex = 8;
            this.btn添加.Text = "添加";
            this.btn添加.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn添加.UseVisualStyleBackColor = true;
            this.btn添加.Click += new System.EventHandler(this.btn添加_Click);
            // 
            // btn剔出
            // 
            this.btn剔出.Enabled = false;
            this.btn剔出.Image = global::dalbevex.Properties.Resources.Delete;
            this.btn剔出.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn剔出.Location = new System.Drawing.Point(12, 304);
            this.btn剔出.Name = "btn剔出";
            this.btn剔出.Size = new System.Drawing.Size(56, 23);
            this.btn剔出.TabIndex = 3;
            this.btn剔出.Text = "剔出";
            this.btn剔出.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn剔出.UseVisualStyleBackColor = true;
            this.btn剔出.Click += new System.EventHandler(this.btn剔出_Click);
            // 
            // btn下移
            // 
            this.btn下移.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn下移.Enabled = false;
            this.btn下移.Image = global::dalbevex.Properties.Resources.FillDown;
            this.btn下移.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn下移.Location = new System.Drawing.Point(12, 264);
            this.btn下移.Name = "btn下移";
            this.btn下移.Size = new System.Drawing.Size(56, 23);
            this.btn下移.TabIndex = 1;
            this.btn下移.Text = "下移";
            this.btn下移.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn下移.UseVisualStyleBackColor = true;
            this.btn下移.Click += new System.EventHandler(this.btn下移_Click);
            // 
            // btn上移
            // 
            this.btn上移.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn上移.Enabled = false;
            this.btn上移.Image = global::dalbevex.Properties.Resources.FillUp;
            this.btn上移.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn上移.Location = new System.Drawing.Point(12, 224);
            this.btn上移.Name = "btn上移";
            this.btn上移.Size = new System.Drawing.Size(56, 23);
            this.btn上移.TabIndex = 0;
            this.btn上移.Text = "上移";
            this.btn上移.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn上移.UseVisualStyleBackColor = true;
            this.btn上移.Click += new System.EventHandler(this.btn上移_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(452, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 326);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // 顺序radioButton
            // 
            this.顺序radioButton.AutoSize = true;
            this.顺序radioButton.Location = new System.Drawing.Point(9, 73);
            this.顺序radioButton.Name = "顺序radioButton";
            this.顺序radioButton.Size = new System.Drawing.Size(47, 16);
            this.顺序radioButton.TabIndex = 5;
            this.顺序radioButton.Text = "顺序";
            this.顺序radioButton.UseVisualStyleBackColor = true;
            // 
            // 随机radioButton
            // 
            this.随机radioButton.AutoSize = true;
            this.随机radioButton.Location = new System.Drawing.Point(9, 47);
            this.随机radioButton.Name = "随机radioButton";
            this.随机radioButton.Size = new System.Drawing.Size(47, 16);
            this.随机radioButton.TabIndex = 6;
            this.随机radioButton.Text = "随机";
            this.随机radioButton.UseVisualStyleBackColor = true;
            // 
            // 停止radioButton
            // 
            this.停止radioButton.AutoSize = true;
            this.停止radioButton.Location = new System.Drawing.Point(9, 21);
            this.停止radioButton.Name = "停止radioButton";
            this.停止radioButton.Size = new System.Drawing.Size(47, 16);
            this.停止radioButton.TabIndex = 7;
            this.停止radioButton.Text = "停止";
            this.停止radioButton.UseVisualStyleBackColor = true;
            // 
            // playlistfrm
            // 
            this.AcceptButton = this.btn保存;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button取消;
            this.ClientSize = new System.Drawing.Size(535, 371);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "playlistfrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "背景音乐";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.playlistfrm_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
    
}
