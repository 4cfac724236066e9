/*
 * Drives the home panel's two charts, new-account counts and commission money, in a week mode and
 * a month mode. Open and OnClickWeek request week data, and OnClickMonth requests month data
 * through UserData. The handlers registered in Awake then redraw from AppManager's UserData lists.
 * Week charts move seven prebuilt points and six line sprites, while month charts fill pooled
 * UICtrlItemChartLine items, one per point.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace E 
{
	[UICtrlBaseAttribute]
	public class UICtrlIndexPanel: UICtrlViewRelateBase<UIViewIndexPanel>
	{
		/// <summary>
		/// Shared by both month charts and overwritten by each; 0 when the largest value is 0, which
		/// puts every point on the baseline.
		/// </summary>
		private float _factor;	//点之间长度的比例
		/// <summary>
		/// Horizontal spacing of month points and of their pooled items; the week charts and
		/// ItemDrawShadow use a literal 95 instead.
		/// </summary>
		public float pointInterval=95f;	//每个点之间的间隔
		/// <summary>
		/// Month charts map their largest value to this height; the week charts divide by a literal
		/// 280, which gives the same mapping.
		/// </summary>
		public float Height=280f;		//线的最大高度
		Color BlueColor=new Color(57/255.0f, 141/255.0f, 238/255.0f);
		Color BlackFontColor=new Color(91/255.0f, 91/255.0f, 91/255.0f);
		Color WhiteColor=new Color(1,1,1);
		/// <summary>
		/// Separate pools, keyed by point index, for the count and money month charts, each placing
		/// its items under its own view root.
		/// </summary>
		private UIItemPool<UICtrlItemChartLine> countItemPool=new UIItemPool<UICtrlItemChartLine>();
		private UIItemPool<UICtrlItemChartLine> moneyItemPool=new UIItemPool<UICtrlItemChartLine>();
	
		public UICtrlIndexPanel()
		{
		}
		
		public override void Awake()
		{
			base.Awake();
			// Both handlers return early unless the panel is initialized and open; the week one
			// then opens the main tab bar instead.
			AddListener("UpdateIndexChartInfo", UpdateIndexChartInfo);
			AddListener("UpdateMonthIndexChartInfo", UpdateMonthIndexChartInfo);
			SetAnimInfoMsgDialog();
		}
		
		public override bool Init()
		{
			if(!base.Init())
				return false;
			
			_uiTrans.parent=UserManager.Instance.UITrans;
			_cachedView.uictrl=this;
			HttpNetworkManager.Instance.GetUpdateApp();
			
			return true;
		}

		public override bool Close(bool ignoreAnim)
		{
			if(!base.Close(ignoreAnim))
				return false;
			
			return true;
		}

		public override bool Open(object value ,bool ignoreAnim)
		{
			if(!base.Open(value, ignoreAnim))
				return false;
			// Each Open resets the selector to week: label 0 is blue, its sprite is shown, and the
			// titles get the seven-day text. Unlike OnClickWeek, it does not toggle the week and
			// month chart objects.
			_cachedView.dateLabels[0].color=BlueColor;
			_cachedView.dateLabels[1].color=BlackFontColor;
			_cachedView.dateSprites[0].gameObject.SetActive(true);
			_cachedView.dateSprites[1].gameObject.SetActive(false);
			_cachedView.tipTitle1.text="近7天新增开户数量统计（人）";
			_cachedView.tipTitle2.text="近7天代理商佣金统计（元）";
			// Keeps the main tab bar two depth steps above this panel so that it draws on top;
			// UpdateIndexChartInfo repeats this.
			UICtrlMainTag.Instance.UITrans.GetComponent<UIPanel>().depth=this._uiTrans.GetComponent<UIPanel>().depth+2;
			HttpNetworkManager.Instance.SendGetIndexChartInfo();
			return true;
		}

		public override void Update()
		{
			base.Update();
			if(!_isInit||!_isOpen)
				return;
		}

		public void UpdateMonthIndexChartInfo()
		{
			if(!_isInit||!_isOpen)
				return;
			// Both charts overwrite the shared _factor, so the count chart finishes placing its
			// points before the money chart runs.
			UpdateMonthCountChart();
			UpdateMonthMoneyChart();
		}
		private void  UpdateMonthCountChart()
		{
			List<Vector3> posList=new List<Vector3>();
			List<IndexChart> indexMonthChartList= AppManager.Instance.UserData.IndexMonthChartList;
			List<int> dataList=new List<int>();
			//排序
			int maxVale=0;
			int minVale=0;
			for (int j = 0; j < indexMonthChartList.Count; j++) 
			{
				dataList.Add(indexMonthChartList[j].count);
			}
			// The sort only serves to put the minimum first and the maximum last; points are still
			// plotted in list order.
			dataList.Sort();
			if(dataList.Count > 0)
			{
				maxVale=dataList[dataList.Count-1];
				minVale=dataList[0];
				// The month count chart scales from zero: with max 140 and Height 280, factor is
				// 2, so a count of 70 sits at y=140. When max is 0 the factor is 0 and all points
				// sit at y=0.
				_factor =maxVale==0 ? 0: Height/maxVale;
			}
		
			for(int i=0;i<4;i++)
			{
				// Four axis labels at quarters of the maximum. The integer division runs before
				// the float multiply, so with a max of 10 the labels read 2, 5, 7, 10.
				_cachedView.averageVale[i].text=(Math.Truncate(maxVale*(i+1)/4*1.0f)).ToString();
			}
			for (int i = 0; i< indexMonthChartList.Count; i++) 
			{
				float x=i*pointInterval;
				float y=indexMonthChartList[i].count*_factor;
				posList.Add(new Vector3(x, y, 0));
			}
			// With no data the labels already read 0, but no item is fetched or changed.
			if(posList.Count==0)
				return;
			// Item i draws the segment from point i to point i+1. From and To are set before Data
			// because the Data setter redraws the line from them at once.
			for(int i = 0; i < posList.Count-1; i++ )
			{
				UICtrlItemChartLine countItemChartLine=countItemPool.GetItem( i, _cachedView.countItemRoot, new Vector3( i*pointInterval, 0) );
				countItemChartLine.From=posList[i];
				countItemChartLine.To=posList[i+1];
				countItemChartLine.Data=indexMonthChartList[i];
				countItemChartLine.ShowShadow();
				countItemChartLine.UITrans.gameObject.SetActive(true);
			}
			// The last point gets its own item with From equal to To, so its line has zero length
			// and its shadow is hidden. The item still shows the last value and time.
			UICtrlItemChartLine item=countItemPool.GetItem(posList.Count-1, _cachedView.countItemRoot, new Vector3( (posList.Count-1)*pointInterval, 0 ) );
			item.From=posList[posList.Count-1];
			item.To=posList[posList.Count-1];
			item.Data=indexMonthChartList[posList.Count-1];
			item.HideShadow();
			item.UITrans.gameObject.SetActive(true);
		}
		private void  UpdateMonthMoneyChart()
		{
			List<Vector3> posList=new List<Vector3>();
			List<IndexMoneyChart> indexMonthMoneyList=AppManager.Instance.UserData.IndexMonthMoneyList;
			List<float> dataList=new List<float>();
			//排序
			float maxVale=0;
			float minVale=0;
			for (int j = 0; j < indexMonthMoneyList.Count; j++) {
				dataList.Add(indexMonthMoneyList[j].money);
			}
			dataList.Sort();
			if(dataList.Count>0)
			{
				maxVale=dataList[dataList.Count-1];
				minVale=dataList[0];
				// Like the count chart, money scales from zero, as the axis labels below do.
				_factor = maxVale==0 ? 0:Height/maxVale;
			}
			for(int i=0;i<4;i++)
			{
				// Money labels use float division and two-decimal rounding, so with a max of 100
				// they read 25, 50, 75, 100.
				_cachedView.moneyaverageVale[i].text=(Math.Round(maxVale*(i+1)/4f*1.0f,2)).ToString();
			}
			for (int i = 0; i< indexMonthMoneyList.Count; i++) 
			{
				float x=i*pointInterval;
				float y=indexMonthMoneyList[i].money*_factor;
				posList.Add(new Vector3(x, y, 0));
			}
			if(posList.Count==0)
				return;
			for(int i = 0; i < posList.Count-1; i++ )
			{
				UICtrlItemChartLine moneyItemChartLine=moneyItemPool.GetItem( i, _cachedView.moneyItemRoot, new Vector3( i*pointInterval, 0) );
				moneyItemChartLine.From=posList[i];
				moneyItemChartLine.To=posList[i+1];
				moneyItemChartLine.DataMoney=indexMonthMoneyList[i];
				moneyItemChartLine.ShowShadow();
				moneyItemChartLine.UITrans.gameObject.SetActive(true);
			}
			UICtrlItemChartLine item=moneyItemPool.GetItem(posList.Count-1, _cachedView.moneyItemRoot, new Vector3( (posList.Count-1)*pointInterval, 0 ) );
			item.From=posList[posList.Count-1];
			item.To=posList[posList.Count-1];
			item.DataMoney=indexMonthMoneyList[posList.Count-1];
			item.HideShadow();
			item.UITrans.gameObject.SetActive(true);
		}


		public void UpdateIndexChartInfo()
		{
			if(!_isInit||!_isOpen)
			{
				GUIManager.Instance.OpenUI<UICtrlMainTag>(null, false);
				return;
			}
			UICtrlMainTag.Instance.UITrans.GetComponent<UIPanel>().depth=this._uiTrans.GetComponent<UIPanel>().depth+2;
			GUIFrontUIManager.Instance.CloseUI<UICtrlCommonTips>(false);
			//通知和活动标志显示
			if(AppManager.Instance.UserData.Message!=null&&!string.IsNullOrEmpty(AppManager.Instance.UserData.Message.title))
			{
				_cachedView.notice.text=AppManager.Instance.UserData.Message.title;
				// Titles over 18 characters are cut to their first 18 plus "...", so a
				// 25-character title shows 21 characters.
				if(_cachedView.notice.text.Length>18)
					_cachedView.notice.text =AppManager.Instance.UserData.Message.title.Substring(0,18)+"...";
			}
			else
			{
				_cachedView.notice.text="暂无最新通知";
			}
			_cachedView.activityTips.gameObject.SetActive(AppManager.Instance.UserData.ActivityTipNum>0);
			UpdateAccountCountChart();
			UpdateMoneyChart();
		}
		/// <summary>
		/// Reads indexes 0 through 6, so the week list needs at least seven entries. The view needs
		/// seven points and values, plus six lines and times.
		/// </summary>
		private void UpdateAccountCountChart(){
			//过滤
			List<IndexChart> IndexChartInfo = AppManager.Instance.UserData.IndexChartList;
			if(IndexChartInfo.Count==0)
				return;
			//阴影曲线(连接所有的点)
			List<int>  data=new List<int>();
			// The shadow's Peoples list is cleared and refilled in list order, and MaxCount gets
			// the same maximum the points use.
			_cachedView.accountShadow.Peoples.Clear();
			for(int i=0;i<IndexChartInfo.Count;i++)
			{
				data.Add(IndexChartInfo[i].count);
				_cachedView.accountShadow.Peoples.Add(IndexChartInfo[i].count);
			}
			data.Sort();
			int maxVale=data[data.Count-1];
			for(int i=0;i<4;i++)
			{
				_cachedView.averageVale[i].text=(Math.Truncate(maxVale*(i+1)/4*1.0f)).ToString();
			}
			float factor = 0;
			// Heights are count divided by max/280 in float, so the maximum sits at 280: with max
			// 140 the factor is 0.5 and a count of 70 lands at 140. A zero maximum would divide by
			// zero, so the factor becomes 1 and every point sits at 0.
			factor=(float)data[data.Count-1]/280;
			_cachedView.accountShadow.MaxCount=data[data.Count-1];
			if(factor == 0){
				factor = 1;
			}
			// Each line i sits at point i's height and is turned toward point i+1, 95 units to the
			// right. With heights 0 and 95, opposite is -95 and Atan2 gives -45 degrees, so z
			// becomes 45 and the width is round(134.35+1)=135.
			for (int i=0;i<6; i++ ) {
				_cachedView.times[i].text=IndexChartInfo[i].time;
				_cachedView.showValue[i].text=IndexChartInfo[i].count.ToString();
				_cachedView.pionts[i].localPosition=new Vector3(_cachedView.pionts[i].localPosition.x,(float)IndexChartInfo[i].count/factor,0);
				_cachedView.lines[i].transform.localPosition=new Vector3(_cachedView.lines[i].transform.localPosition.x,(float)IndexChartInfo[i].count/factor,0);
				float adjacent=95;
				float opposite =(float)IndexChartInfo[i].count/factor-(float)IndexChartInfo[i+1].count/factor;
				float targetAngleZ = Mathf.Atan2(opposite, adjacent)*Mathf.Rad2Deg;
				float hypotenuse=Mathf.Sqrt(Mathf.Pow(opposite, 2)+Mathf.Pow(adjacent, 2))+1;
				if(hypotenuse<0){
					hypotenuse=0;
				}
				_cachedView.lines[i].width=Mathf.RoundToInt(hypotenuse);
				_cachedView.lines[i].transform.localEulerAngles=new Vector3 (0, 0, -targetAngleZ);	
				
			}
			// The seventh point has no outgoing line, so only its value and position are set.
			_cachedView.showValue[6].text=IndexChartInfo[6].count.ToString();
			_cachedView.pionts[6].localPosition=new Vector3(_cachedView.pionts[6].localPosition.x,(float)IndexChartInfo[6].count/factor,0);
		}

		/// <summary>
		/// Same layout and seven-entry minimum as the count chart, applied to the money list; money
		/// is already a float, so no cast is needed.
		/// </summary>
		private void UpdateMoneyChart(){
			//过滤
			List<IndexMoneyChart> indexmoneyinfo= AppManager.Instance.UserData.IndexMoneyList;
			if(indexmoneyinfo.Count==0)
				return;
			_cachedView.moneyShadow.Moneys.Clear();
			//阴影曲线
			List<float>  data=new List<float>();
			for(int j=0;j<indexmoneyinfo.Count;j++)
			{
				data.Add(indexmoneyinfo[j].money);
				_cachedView.moneyShadow.Moneys.Add(indexmoneyinfo[j].money);
			}
			data.Sort();
			float maxVale=data[data.Count-1];
			for(int i=0;i<4;i++)
			{
				_cachedView.moneyaverageVale[i].text=(Math.Round(maxVale*(i+1)/4f*1.0f,2)).ToString();
			}
			float factor = 0;
			factor=data[data.Count-1]/280;
			_cachedView.moneyShadow.MaxCount=data[data.Count-1];
			if(factor==0){
				factor =1;
			}
			for (int i=0;i<6; i++ ) {
				_cachedView.moneytimes[i].text=indexmoneyinfo[i].time;
				_cachedView.moneyshowValue[i].text=indexmoneyinfo[i].money.ToString();
				_cachedView.moneypionts[i].localPosition=new Vector3(_cachedView.moneypionts[i].localPosition.x,indexmoneyinfo[i].money/factor,0);
				_cachedView.moneylines[i].transform.localPosition=new Vector3(_cachedView.moneylines[i].transform.localPosition.x,indexmoneyinfo[i].money/factor,0);
				float adjacent=95;
				float opposite =indexmoneyinfo[i].money/factor-indexmoneyinfo[i+1].money/factor;
				float targetAngleZ = Mathf.Atan2(opposite, adjacent)*Mathf.Rad2Deg;
				float hypotenuse=Mathf.Sqrt(Mathf.Pow(opposite, 2)+Mathf.Pow(adjacent, 2))+1;
				if(hypotenuse<0){
					hypotenuse=0;
				}
				_cachedView.moneylines[i].width=Mathf.RoundToInt(hypotenuse);
				_cachedView.moneylines[i].transform.localEulerAngles=new Vector3 (0, 0, -targetAngleZ);	
				
			}

			_cachedView.moneyshowValue[6].text=indexmoneyinfo[6].money.ToString();
			_cachedView.moneypionts[6].localPosition=new Vector3(_cachedView.moneypionts[6].localPosition.x,indexmoneyinfo[6].money/factor,0);
		}

		public void OnClickMyActivity()
		{
			GUIFrontUIManager.Instance.OpenUI<ActivityManager>(null,false);
		}
		public void OnClickIntegral()
		{
			GUIFrontUIManager.Instance.OpenUI<UICtrlIntegralPanel>(null,false);
		}
		public void OnClickMessageInfo()
		{
			if(AppManager.Instance.UserData.Message!=null&&!string.IsNullOrEmpty(AppManager.Instance.UserData.Message.title))
			{

				// Only reached when a titled notice exists; the page is chosen by the notice id.
				UniWebViewManager.Instance.OpenUrl("http://www.pelnevo.example/mobile/notice_con.jsp?id="+AppManager.Instance.UserData.Message.id);
			}
		}
		public void OnClickCreateAccount()
		{
			UniWebViewManager.Instance.OpenUrl(AppManager.Instance.UserData.CreateAccountUrl);
			Debug.Log(AppManager.Instance.UserData.CreateAccountUrl);
			
		}
		public void OnClickEFenvitor()
		{
			UniWebViewManager.Instance.OpenUrl("http://a.app.qq.com/o/simple.jsp?pkgname=com.fy.efenvitor&g_f=991653");
		}
		public void OnClickWeek()
		{
			_cachedView.dateLabels[0].color=BlueColor;
			_cachedView.dateLabels[1].color=BlackFontColor;
			_cachedView.dateSprites[0].gameObject.SetActive(true);
			_cachedView.dateSprites[1].gameObject.SetActive(false);
			_cachedView.month.SetActive (false);
			_cachedView.week.SetActive (true);
			//文字显示
			_cachedView.tipTitle1.text="近7天新增开户数量统计（人）";
			_cachedView.tipTitle2.text="近7天代理商佣金统计（元）";
			HttpNetworkManager.Instance.SendGetIndexChartInfo();
		}
		public void OnClickMonth()
		{
			_cachedView.dateLabels[0].color=BlackFontColor;
			_cachedView.dateLabels[1].color=BlueColor;
			_cachedView.dateSprites[0].gameObject.SetActive(false);
			_cachedView.dateSprites[1].gameObject.SetActive(true);
			_cachedView.month.SetActive (true);
			_cachedView.week.SetActive (false);
			//文字显示
			_cachedView.tipTitle1.text="近一个月新增开户数量统计（人）";
			_cachedView.tipTitle2.text="近一个月代理商佣金统计（元）";
			// Month data is requested through UserData; the month charts are drawn only when the
			// UpdateMonthIndexChartInfo handler runs.
			AppManager.Instance.UserData.SendMonthChartLine();
			
		}
		public override void AndroidReturnEvent()
		{
			base.AndroidReturnEvent ();
			ShareManager.Instance.AndroidHomePress();
		}
	}
}
