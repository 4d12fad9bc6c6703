/*
 * Builds the XML request bodies sent to the remote service and turns its XML replies into lists
 * and dictionaries. Each Send method writes one root element holding a Token or credentials
 * through an XmlWriter over a StringWriterWithEncoding, flushes it and returns the text. Parse
 * methods load the reply with XmlDocument or walk it with XmlReader and pick child values by
 * position, so they depend on the service keeping element order. Skill scores are keyed by ids 1
 * to 7, and the status replies share one Status/Message layout.
 */
using UnityEngine;
using System;
using UnityEngine.UI; // Para acceder a componentes de UI
using System.Collections; // Para corutinas
using System.Collections.Generic;
using System.Xml;
using System.IO;

/// <summary>
/// MONOBEHAVIOUR: Se encarga de gestionar un mensaje especifico.
/// </summary>
public class XMLRequestResponsesParser : MonoBehaviour
{
	/// <summary>
	/// XMLs the get skills data parse.
	/// </summary>
	/// <returns>The parse skills.</returns>
	/// <param name="_xml">_xml.</param>
	public static List<SSkillData> XMLGetSkillsDataParse(string _xml)
	{
		// Each SkillData element becomes one SSkillData, in document order; a reply with none
		// gives an empty list.
		List<SSkillData> _out = new List<SSkillData>();

		XmlDocument doc = new XmlDocument();
		// With no resolver, loading does not fetch external DTDs or entities.
		doc.XmlResolver = null;

		StringReader _stringReader = new StringReader(_xml);

		Debug.Log(_xml);

		// LoadXml throws XmlException on malformed text, and that exception reaches the caller.
		doc.LoadXml(_stringReader.ReadToEnd());

		XmlNodeList _skills = doc.GetElementsByTagName("SkillData");

		foreach (XmlNode s in _skills)
		{
			// Children are read by position: 0 is the id, 1 the name, 2 the description. A missing
			// child gives null and the next access fails, and int.Parse throws on a non-numeric
			// id.
			XmlNode _node_id = s.ChildNodes[0];

			Debug.Log("ID: " + _node_id.InnerText);

			XmlNode _node_Name = s.ChildNodes[1];

			Debug.Log("Name: " + _node_Name.InnerText);

			XmlNode _node_description = s.ChildNodes[2];

			Debug.Log("Description: " + _node_description.InnerText);

			_out.Add(new SSkillData(int.Parse(_node_id.InnerText), _node_Name.InnerText, _node_description.InnerText));
		}

		return _out;
	}



	/// <summary>
	/// XMLs the get scenaries data parse.
	/// </summary>
	/// <returns>The parse scenaries.</returns>
	/// <param name="_xml">_xml.</param>
	public static List<SScenaryData> XMLGetScenariesDataParse(string _xml)
	{
		List<SScenaryData> _out = new List<SScenaryData>();

		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;

		StringReader _stringReader = new StringReader(_xml);

		Debug.Log(_xml);

		doc.LoadXml(_stringReader.ReadToEnd());

		// Uses the same positional layout as the skills parser, plus child 3 as a numeric type id
		// and child 4 as the type name.
		XmlNodeList _scenaries = doc.GetElementsByTagName("ExerciseData");

		foreach (XmlNode s in _scenaries)
		{
			XmlNode _node_id = s.ChildNodes[0];

			Debug.Log("ID: " + _node_id.InnerText);

			XmlNode _node_Name = s.ChildNodes[1];

			Debug.Log("Name: " + _node_Name.InnerText);

			XmlNode _node_description = s.ChildNodes[2];

			Debug.Log("Description: " + _node_description.InnerText);

			XmlNode _node_type = s.ChildNodes[3];

			Debug.Log("TypeID: " + _node_type.InnerText);

			XmlNode _node_type_name = s.ChildNodes[4];

			Debug.Log("TypeName: " + _node_type_name.InnerText);

			// Both the id and the type id go through int.Parse, so either one being non-numeric
			// aborts the whole parse.
			_out.Add(new SScenaryData(int.Parse(_node_id.InnerText), _node_Name.InnerText, _node_description.InnerText, int.Parse(_node_type.InnerText), _node_type_name.InnerText));
		}

		return _out;
	}

	/// <summary>
	/// XMLs the get exercises status result send.
	/// </summary>
	/// <returns>The get exercises status result send.</returns>
	/// <param name="_token">_token.</param>
	public static string XMLGetExercisesStatusResultSend (string _token)
	{
		// The UTF-8 encoding of this writer is what the XmlWriter puts in the XML declaration.
		StringWriterWithEncoding _stringWriter = new StringWriterWithEncoding();

		XmlWriter _xmlWriter = XmlWriter.Create(_stringWriter);
		// WriteStartDocument emits the XML declaration ahead of the root element.
		_xmlWriter.WriteStartDocument();

		_xmlWriter.WriteStartElement("GetExercisesStatus");

		_xmlWriter.WriteElementString("Token", _token);
				
		_xmlWriter.WriteEndElement();

		_xmlWriter.WriteEndDocument();

		// Flush pushes the XmlWriter's buffered output into the StringWriter; without it ToString
		// could return a partial document. ToString still works after Close because the text stays
		// in the writer's StringBuilder.
		_xmlWriter.Flush();
		_stringWriter.Close();

		Debug.Log(_stringWriter.ToString());

		return _stringWriter.ToString();
	}

	/// <summary>
	/// XMLs the get best scenary results send.
	/// </summary>
	/// <returns>The get best scenary results send.</returns>
	/// <param name="_token">_token.</param>
	public static string XMLGetBestScenaryResultsSend(string _token)
	{
		StringWriterWithEncoding _stringWriter = new StringWriterWithEncoding();

		
		XmlWriter _xmlWriter = XmlWriter.Create(_stringWriter);
		_xmlWriter.WriteStartDocument();

		// Same shape as the exercises-status request, with only the root element name changed.
		_xmlWriter.WriteStartElement("GetBestExercisesResults");

		_xmlWriter.WriteElementString("Token", _token);

		_xmlWriter.WriteEndElement();

		_xmlWriter.WriteEndDocument();

		_xmlWriter.Flush();
		_stringWriter.Close();

		Debug.Log(_stringWriter.ToString());

		return _stringWriter.ToString();
	}




	/// <summary>
	/// XMLs the get best skill results send.
	/// </summary>
	/// <returns>The get best skill results send.</returns>
	/// <param name="_token">_token.</param>
	public static string XMLGetBestSkillResultsSend(string _token)
	{
		StringWriterWithEncoding _stringWriter = new StringWriterWithEncoding();

		
		XmlWriter _xmlWriter = XmlWriter.Create (_stringWriter);
		_xmlWriter.WriteStartDocument ();

		// Same single-Token shape again, under the GetBestSkillsResults root.
		_xmlWriter.WriteStartElement ("GetBestSkillsResults");

		_xmlWriter.WriteElementString ("Token", _token);

		_xmlWriter.WriteEndElement ();

		_xmlWriter.WriteEndDocument();
		
		_xmlWriter.Flush();
		_stringWriter.Close();
		
		Debug.Log(_stringWriter.ToString ());

		return _stringWriter.ToString();
	}



	/// <summary>
	/// XMLs the get best skill results parse.
	/// </summary>
	/// <returns>The best skill results parse.</returns>
	/// <param name="_xml">_xml.</param>
	public static List<int> XMLGetBestSkillResultsParse(string _xml)
	{
		// Returns eight scores where the index equals the skill id: index 0 is a fixed 0 and
		// indexes 1 to 7 hold each skill's score.
		List<int> _outScores = new List<int>();

		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;

		
		StringReader _stringReader = new StringReader(_xml);
		doc.LoadXml(_stringReader.ReadToEnd());

		XmlNodeList skillScores = doc.GetElementsByTagName("SkillScore");

		// -1 marks a skill the reply did not mention. Example: a reply holding only id 2 with
		// score 40 yields 0, 40 at index 2, and -1 at every other index from 1 to 7.
		int propioception_score = -1;
		int visual_score = -1;
		int auditive_score = -1;
		int vestibular_score = -1;
		int accesibility_score = -1;
		int cognitive_score = -1;
		int reaction_score = -1;


		foreach (XmlNode r in skillScores)
		{
			//Get id
			XmlNode _node_id = r.ChildNodes[0];

			Debug.Log("Skill ID: " + _node_id.InnerText);

			//Get score
			XmlNode _score = r.ChildNodes[1];
			
			Debug.Log("Score: " + _score.InnerText);

			// The score is parsed before the id is checked, so a non-numeric score throws even for
			// an id that is then ignored.
			int scr = int.Parse(_score.InnerText);

			// Ids are matched as exact text, so "01" or any id outside 1 to 7 is ignored, and a
			// repeated id keeps the last score.
			switch(_node_id.InnerText) 
			{
			case "1":
				propioception_score = scr;
				break;
			case "2":
				visual_score = scr;
				break;
			case "3":
				auditive_score = scr;
				break;
			case "4":
				vestibular_score = scr;
				break;
			case "5":
				accesibility_score = scr;
				break;
			case "6":
				cognitive_score = scr;
				break;
			case "7":
				reaction_score = scr;
				break;
			}

		}

		// Index 0 lets callers index by skill id directly; CSkillsStatisticsResume.ActualizarPanel
		// reads index i+1 for bar i.
		_outScores.Add (0);

		_outScores.Add (propioception_score);
		_outScores.Add (visual_score);
		_outScores.Add (auditive_score);
		_outScores.Add (vestibular_score);
		_outScores.Add (accesibility_score);
		_outScores.Add (cognitive_score);
		_outScores.Add (reaction_score);

		return _outScores;
	}

	/// <summary>
	/// Parses the date.
	/// </summary>
	/// <returns>The date.</returns>
	/// <param name="_date">_date.</param>
	public static string ParseDate (System.DateTime _date)
	{
		string _year = string.Empty;
		string _month = string.Empty;
		string _day = string.Empty;
		
		// The year is not padded, so it keeps however many digits it has.
		_year = _date.Year.ToString ();
		
		// Month and day are zero-padded to two digits, e.g. month 3 becomes 03 and day 12 stays
		// 12, giving a YYYY-MM-DD string.
		if (_date.Month < 10)
			_month = "0" + _date.Month;
		else
			_month = string.Empty + _date.Month;
		
		if (_date.Day < 10)
			_day = "0" + _date.Day;
		else
			_day = string.Empty + _date.Day;
		
		string _out = _year + "-" + _month + "-" + _day;
		
		Debug.Log(_out);
		
		return _out;
	}
	/// <summary>
	/// Sube el resultado de un escenario al servidor.
	/// </summary>
	/// <returns>The scenary results send.</returns>
	/// <param name="_scenaryResults">_scenary results.</param>
	public static string XMLSubmitScenaryResultsSend(string _token, System.Collections.Generic.List<SScenaryResultFormatted> _scenaryResults)
	{
		// Writes Token, then a Results element holding one ExerciseResult per entry; each has Id,
		// Timestamp, TotalSeconds and a Scores list of SkillScore Id/Score pairs.
		StringWriterWithEncoding _stringWriter = new StringWriterWithEncoding();

		XmlWriter _xmlWriter = XmlWriter.Create (_stringWriter);
		_xmlWriter.WriteStartDocument ();
		
		_xmlWriter.WriteStartElement ("SubmitExerciseResults");
		
		_xmlWriter.WriteElementString ("Token", _token);
		
		_xmlWriter.WriteStartElement("Results");

		// An empty list still writes an empty Results element.
		for(int i=0; i < _scenaryResults.Count; i++)
		{
			_xmlWriter.WriteStartElement("ExerciseResult");
			_xmlWriter.WriteElementString("Id", _scenaryResults[i]._id.ToString());
			// Timestamp takes the entry's _date string exactly as stored.
			_xmlWriter.WriteElementString("Timestamp", _scenaryResults[i]._date);
			_xmlWriter.WriteElementString("TotalSeconds", _scenaryResults[i]._seconds.ToString());

			_xmlWriter.WriteStartElement("Scores");

			// An entry with no skills still gets an empty Scores element.
			for(int j=0; j < _scenaryResults[i]._skillList.Count; j++)
			{
				_xmlWriter.WriteStartElement("SkillScore");

				_xmlWriter.WriteElementString("Id", _scenaryResults[i]._skillList[j]._id.ToString());
				_xmlWriter.WriteElementString("Score", _scenaryResults[i]._skillList[j]._score.ToString());

				Debug.Log("Reporting Skill "+_scenaryResults[i]._skillList[j]._id);
				
				_xmlWriter.WriteEndElement();
			}

			// These two calls close Scores and then ExerciseResult; each WriteStartElement needs
			// exactly one matching end call or every later element nests one level off.
			_xmlWriter.WriteEndElement();
			_xmlWriter.WriteEndElement();
		}

		// Closes Results; the next call closes the SubmitExerciseResults root.
		_xmlWriter.WriteEndElement();

		_xmlWriter.WriteEndElement();
		_xmlWriter.WriteEndDocument();

		_xmlWriter.Flush();
		_stringWriter.Close();

		Debug.Log(_stringWriter.ToString());
					
		return _stringWriter.ToString();
	}

	/// <summary>
	/// XMLs the get best scenary results parse.
	/// </summary>
	/// <returns>The best scenary results parse.</returns>
	/// <param name="_xml">_xml.</param>
	public static Dictionary<EActivityCode, SActivityData> XMLGetBestScenaryResultsParse(string _xml)
	{
		// Maps each ExerciseResult to an SActivityData keyed by its activity code. Child 0 is the
		// id, child 1 the name and child 5 the Scores list.
		Dictionary<EActivityCode, SActivityData> _dOut = new Dictionary<EActivityCode, SActivityData>();

		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		
		StringReader _stringReader = new StringReader(_xml);
		
		doc.LoadXml(_stringReader.ReadToEnd());
		
		XmlNodeList scenaryResults = doc.GetElementsByTagName("ExerciseResult");

		foreach (XmlNode r in scenaryResults)
		{
			XmlNode _node_activity_id = r.ChildNodes[0];

			Debug.Log("Exercise ID:" + _node_activity_id.InnerText);

			XmlNode _node_activity_name = r.ChildNodes[1];

			Debug.Log(_node_activity_name.InnerText);

			// Los datos que vienen de la actividad

			XmlNode _skillScoreNodes = r.ChildNodes [5];

			// Skills absent from Scores stay 0, unlike the -1 that XMLGetBestSkillResultsParse
			// uses.
			int _propio = 0;
			int _visual = 0;
			int _auditivo = 0;
			int _vestibular = 0;
			int _accesib = 0;
			int _cognitiv = 0;
			int _reaccion = 0;
		    
			// _skillCode carries over between SkillScore entries, so a score with no Id element is
			// credited to the previous entry's skill, or to skill 1 for the first entry.
			int _skillCode = 1;

			// If child 5 is not named Scores, every skill score stays 0.
			if (_skillScoreNodes.Name == "Scores") 
			{
				XmlNodeList _skillScoreList = _skillScoreNodes.ChildNodes;

				foreach(XmlNode skScore in _skillScoreList)
				{
					XmlNode _idNode = skScore.ChildNodes[0];

					if (_idNode.Name == "Id") {

						Debug.Log("Skill ID:" + _idNode.InnerText);

						// int.Parse throws on a non-numeric skill id and ends the whole parse.
						_skillCode = int.Parse(_idNode.InnerText);
					}

					XmlNode _Score = skScore.ChildNodes[1];

					if (_Score.Name == "Score") {

						Debug.Log("Score:" + _Score.InnerText);

						int intscore = int.Parse(_Score.InnerText);
						
						// Example: Id 3 with Score 55 sets the auditory value to 55; codes outside
						// 1 to 7 are dropped.
						switch (_skillCode) {

						    case 1:
								_propio = intscore;
								break;
							case 2:
								_visual = intscore;
								break;
							case 3:
								_auditivo = intscore;
								break;
							case 4:
								_vestibular = intscore;
								break;
							case 5:
								_accesib = intscore;
								break;
							case 6:
								_cognitiv = intscore;
								break;
							case 7:
								_reaccion = intscore;
								break;

						}

					}
					
				}

			}

			// Any integer id is cast to EActivityCode, including values that have no named member.
			SActivityData _out = new SActivityData((EActivityCode)(int.Parse(_node_activity_id.InnerText)),
			                  								_node_activity_name.InnerText,
			                                                _propio,
			                                                _visual,
			                                                _auditivo,
			                                                _vestibular,
			                                                _accesib,
			                                                _cognitiv,
			                                                _reaccion);

			// When the reply lists the same activity twice, the first entry is kept.
			if(!_dOut.ContainsKey(_out._code))
				_dOut.Add(_out._code, _out);
		}

		return _dOut;
	}

	/// <summary>
	/// XMLs the user register send.
	/// </summary>
	/// <returns>The user register send.</returns>
	/// <param name="_userFirstName">_user first name.</param>
	/// <param name="_userLastName">_user last name.</param>
	/// <param name="_userPassword">_user password.</param>
	/// <param name="_userEmail">_user email.</param>
	/// <param name="_bornDate">_born date.</param>
	/// <param name="_workPlace">_work place.</param>
	/// <param name="_profession">_profession.</param>
	public static string XMLUserRegisterSend (string _userFirstName, string _userLastName, string _userPassword, string _userEmail, string _bornDate, string _workPlace, string _profession) 
	{
		// Writes Email and Password at the root, then a UserInfo element holding the profile
		// fields.
		StringWriterWithEncoding _stringWriter = new StringWriterWithEncoding ();
		
		XmlWriter _xmlWriter = XmlWriter.Create (_stringWriter);
		_xmlWriter.WriteStartDocument ();
		
		_xmlWriter.WriteStartElement ("Register");
		
		_xmlWriter.WriteElementString ("Email", _userEmail);
		_xmlWriter.WriteElementString ("Password", _userPassword);
		
		_xmlWriter.WriteStartElement ("UserInfo");
		// Declares an xmlns:i namespace prefix on UserInfo; no element written here uses that
		// prefix.
		_xmlWriter.WriteAttributeString ("xmlns", "i", null, "http://www.w3.org/2001/XMLSchema-instance");
		
		_xmlWriter.WriteElementString ("FirstName", _userFirstName);
		_xmlWriter.WriteElementString ("LastName", _userLastName);
		_xmlWriter.WriteElementString ("BornDate", _bornDate);
		_xmlWriter.WriteElementString ("WorkPlace", _workPlace);
		_xmlWriter.WriteElementString ("Profession", _profession);
		
		_xmlWriter.WriteEndElement ();
		
		_xmlWriter.WriteEndElement ();
		_xmlWriter.WriteEndDocument ();
		
		_xmlWriter.Flush ();
		_stringWriter.Close ();
		
		return _stringWriter.ToString ();
	}

	/// <summary>
	/// XMLs the update user data send.
	/// </summary>
	/// <returns>The update user data send.</returns>
	/// <param name="_token">_token.</param>
	/// <param name="_firstName">_first name.</param>
	/// <param name="_lastName">_last name.</param>
	/// <param name="_bornDate">_born date.</param>
	/// <param name="_workPlace">_work place.</param>
	public static string XMLUpdateUserDataSend (string _token, string _firstName, string _lastName, string _bornDate, string _workPlace)
	{
		/*
		   <UpdateUserData>

		   <Token>string</Token>
		   <UserInfo xmlns:i="http://www.w3.org/2001/XMLSchema-instance">

		   <LastName>string</LastName>
		   <BornDate>string</BornDate>
		   <WorkPlace>string</WorkPlace>

		   </UserInfo>
		   </UpdateUserData>

		 */

		StringWriterWithEncoding _stringWriter = new StringWriterWithEncoding ();
		
		XmlWriter _xmlWriter = XmlWriter.Create (_stringWriter);
		_xmlWriter.WriteStartDocument ();
		
		// Uses the same UserInfo block as registration, with Token in place of the credentials and
		// only LastName, BornDate and WorkPlace written.
		_xmlWriter.WriteStartElement ("UpdateUserData");
		
		_xmlWriter.WriteElementString ("Token", _token);
		
		_xmlWriter.WriteStartElement ("UserInfo");
		_xmlWriter.WriteAttributeString ("xmlns", "i", null, "http://www.w3.org/2001/XMLSchema-instance");
		
		_xmlWriter.WriteElementString ("LastName", _lastName);
		_xmlWriter.WriteElementString ("BornDate", _bornDate);
		_xmlWriter.WriteElementString ("WorkPlace", _workPlace);
		
		_xmlWriter.WriteEndElement ();
		
		_xmlWriter.WriteEndElement ();
		_xmlWriter.WriteEndDocument ();
		
		_xmlWriter.Flush ();
		_stringWriter.Close ();
		
		Debug.Log (_stringWriter.ToString ());
		
		return _stringWriter.ToString ();
	}

	/// <summary>
	/// XMLs the user login send.
	/// </summary>
	/// <returns>The user login send.</returns>
	/// <param name="_userEmail">_user email.</param>
	/// <param name="_userPassword">_user password.</param>
	public static string XMLUserLoginSend(string _userEmail, string _userPassword)
	{
		// Email and password go in as element text; XmlWriter escapes characters such as < and &
		// inside them.
		StringWriterWithEncoding _stringWriter = new StringWriterWithEncoding ();

		XmlWriter _xmlWriter = XmlWriter.Create (_stringWriter);
		_xmlWriter.WriteStartDocument ();
		
		_xmlWriter.WriteStartElement ("Login");
		
		_xmlWriter.WriteElementString ("Email", _userEmail);
		_xmlWriter.WriteElementString ("Password", _userPassword);
		
		_xmlWriter.WriteEndElement ();
		
		_xmlWriter.WriteEndDocument ();
		
		_xmlWriter.Flush ();
		_stringWriter.Close ();

		return _stringWriter.ToString ();
	}

	/// <summary>
	/// XMLs the user login message parse.
	/// </summary>
	/// <returns>The parse message.</returns>
	/// <param name="_responseText">_response text.</param>
	public static Dictionary<string, string> XMLUserLoginMsgParse(string _responseText)
	{
		/*
		 
		     <?xml version="1.0" encoding="utf-8" ?>
			- <LoginResponse xmlns:i="http://www.w3.org/2001/XMLSchema-instance">
		    <Status>0</Status>
			- <Message>
		    <Id>02</Id>
		    <Type>Type</Type>
		    <Description>ERROR 02</Description>
		    </Message>
		    </LoginResponse>

		 */

		Dictionary<string, string> _out = new Dictionary<string, string> ();

		// Returns Status plus either a fixed success Description or the Id, Type and Description
		// of the Message element. With no Status element the dictionary comes back empty.
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;

		StringReader _stringReader = new StringReader(_responseText);

		doc.LoadXml(_stringReader.ReadToEnd());
		
		//Get status
		XmlNodeList status = doc.GetElementsByTagName("Status");
		
		foreach (XmlNode s in status)
		{
			// The first child of Status is its text node, so InnerText here is the status text.
			XmlNode _node_status = s.ChildNodes[0];
			
			Debug.Log ("STATUS:" + _node_status.InnerText);

			_out["Status"] = _node_status.InnerText;

			// Any status other than exactly "0" counts as an error. Message children are then read
			// by position: 0 Id, 1 Type, 2 Description. Several Message elements leave the values
			// of the last one.
			if(_node_status.InnerText == "0")
			{
				_out["Description"] = "Login successfully";
			}
			else
			{
				//Get message
				XmlNodeList messages = doc.GetElementsByTagName("Message");
				
				foreach (XmlNode m in messages)
				{
					//Get Id
					XmlNode _node_Id = m.ChildNodes[0];

					_out["Id"] = _node_Id.InnerText;
					
					//Get Type
					XmlNode _node_Type = m.ChildNodes[1];

					_out["Type"] = _node_Type.InnerText;
					
					//Get Description
					XmlNode _node_Description = m.ChildNodes[2];

					_out["Description"] = _node_Description.InnerText;
				}
			}
		}

		return _out;
	}

	/// <summary>
	/// XMLs the get user data message parse.
	/// </summary>
	/// <returns>The get user data message parse.</returns>
	/// <param name="_responseText">_response text.</param>
	public static Dictionary<string, string> XMLGetUserDataMsgParse(string _responseText)
	{
		/*
		     <?xml version="1.0" encoding="utf-8" ?>
			- <LoginResponse xmlns:i="http://www.w3.org/2001/XMLSchema-instance">
		    <Status>0</Status>
			- <Message>
		    <Id>02</Id>
		    <Type>Type</Type>
		    <Description>ERROR 02</Description>
		    </Message>
		    </LoginResponse>
		 */
		
		Dictionary<string, string> _out = new Dictionary<string, string> ();
		
		// Same parsing as XMLUserLoginMsgParse, down to the same fixed success text for status 0.
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		
		StringReader _stringReader = new StringReader(_responseText);
		
		doc.LoadXml(_stringReader.ReadToEnd());
		
		//Get status
		XmlNodeList status = doc.GetElementsByTagName("Status");
		
		foreach (XmlNode s in status)
		{
			XmlNode _node_status = s.ChildNodes[0];
			
			Debug.Log ("STATUS:" + _node_status.InnerText);
			
			_out["Status"] = _node_status.InnerText;
			
			if(_node_status.InnerText == "0")
			{
				_out["Description"] = "Login successfully";
			}
			else
			{
				//Get message
				XmlNodeList messages = doc.GetElementsByTagName("Message");
				
				foreach (XmlNode m in messages)
				{
					//Get Id
					XmlNode _node_Id = m.ChildNodes[0];
					
					_out["Id"] = _node_Id.InnerText;
					
					//Get Type
					XmlNode _node_Type = m.ChildNodes[1];
					
					_out["Type"] = _node_Type.InnerText;
					
					//Get Description
					XmlNode _node_Description = m.ChildNodes[2];
					
					_out["Description"] = _node_Description.InnerText;
				}
			}
		}
		
		return _out;
	}


	/// <summary>
	/// XMLs the user recovery password send.
	/// </summary>
	/// <returns>The user recovery password send.</returns>
	/// <param name="_email">_email.</param>
	public static string XMLUserRecoveryPasswordSend(string _email)
	{
		StringWriterWithEncoding _stringWriter = new StringWriterWithEncoding ();

		XmlWriter _xmlWriter = XmlWriter.Create (_stringWriter);
		_xmlWriter.WriteStartDocument ();
		
		// The root holds only the email; no token goes with this request.
		_xmlWriter.WriteStartElement ("RecoverPassword");
		
		_xmlWriter.WriteElementString ("Email", _email);

		_xmlWriter.WriteEndElement ();
		
		_xmlWriter.WriteEndDocument ();
		
		_xmlWriter.Flush ();
		_stringWriter.Close ();
		
		Debug.Log (_stringWriter.ToString ());

		return _stringWriter.ToString ();
	}

	/// <summary>
	/// XMLs the user token check send.
	/// </summary>
	/// <returns>The user token check send.</returns>
	/// <param name="_token">_token.</param>
	public static string XMLUserTokenCheckSend(string _token)
	{
		StringWriterWithEncoding _stringWriter = new StringWriterWithEncoding ();
		
		XmlWriter _xmlWriter = XmlWriter.Create (_stringWriter);
		_xmlWriter.WriteStartDocument ();
		
		// A CheckToken root holding only the token, built like the other single-Token requests.
		_xmlWriter.WriteStartElement ("CheckToken");

		_xmlWriter.WriteElementString ("Token", _token);
		
		_xmlWriter.WriteEndElement ();
		
		_xmlWriter.WriteEndDocument ();
		
		_xmlWriter.Flush ();
		_stringWriter.Close ();
		
		return _stringWriter.ToString ();
	}

	/// <summary>
	/// XMLs the get user data send.
	/// </summary>
	/// <returns>The user data send.</returns>
	/// <param name="_token">_token.</param>
	public static string XMLGetUserDataSend(string _token)
	{
		StringWriterWithEncoding _stringWriter = new StringWriterWithEncoding ();

		XmlWriter _xmlWriter = XmlWriter.Create (_stringWriter);
		_xmlWriter.WriteStartDocument ();
		
		// Same single-Token shape, under a GetUserData root.
		_xmlWriter.WriteStartElement ("GetUserData");

		_xmlWriter.WriteElementString ("Token", _token);
		
		_xmlWriter.WriteEndElement ();
		
		_xmlWriter.WriteEndDocument ();
		
		_xmlWriter.Flush ();
		_stringWriter.Close ();
		
		return _stringWriter.ToString ();
	}

	/// <summary>
	/// XMLs the get user data response.
	/// </summary>
	/// <returns>The get user data response.</returns>
	/// <param name="_xml">_xml.</param>
	public static Dictionary<string, string> XMLGetUserDataResponse(string _xml)
	{
		Debug.Log (_xml);

		Dictionary<string, string> _out = new Dictionary<string, string> ();

		// Walks the reply with a forward-only reader. On each known element name, one Read moves
		// to the next node and its Value is stored; that is the element's text when the element
		// has plain text content.
		XmlReader _r		= XmlReader.Create(new StringReader(_xml));

		while (_r.Read ())
		{
			if(_r.NodeType == XmlNodeType.Element)
			{
				// Names are matched at any nesting depth, and a name seen twice keeps its last
				// value.
				switch(_r.Name)
				{
				case "FirstName":
					_r.Read();
					_out["FirstName"] = _r.Value;
					break;
				case "LastName":
					_r.Read();
					_out["LastName"] = _r.Value;
					break;
				case "Email":
					_r.Read();
					_out["Email"] = _r.Value;
					break;
				case "WorkPlace":
					_r.Read();
					_out["WorkPlace"] = _r.Value;
					break;
				case "BornDate":
					_r.Read();
					_out["BornDate"] = _r.Value;
					break;
				case "Profession":
					_r.Read();
					_out["Profession"] = _r.Value;
					break;
				case "Institution":
					_r.Read();
					_out["Institution"] = _r.Value;
					break;
				}
			}
		}

		// Email, Institution, LastName and Profession get fixed default text when absent, so
		// callers can index those keys. FirstName, WorkPlace and BornDate are present only if the
		// reply had them.
		if (!_out.ContainsKey ("Email")) 
		{
			_out["Email"] = "Missfieldinservice@service.com";
		}

		if (!_out.ContainsKey ("Institution")) 
		{
			_out["Institution"] = "Miss field in service";
		}

		if (!_out.ContainsKey ("LastName")) 
		{
			_out["LastName"] = "Miss field in service";
		}

		if (!_out.ContainsKey ("Profession")) 
		{
			_out["Profession"] = "Miss field in service";
		}

		return _out;
	}

	/// <summary>
	/// XMLs the get exercises status result parse.
	/// </summary>
	/// <returns>The exercise status parse.</returns>
	/// <param name="_xml">_xml.</param>
	public static List<int> XMLGetExercisesStatusResultParse(string _xml)
	{
		// Collects the ids of ExerciseStatus entries whose status equals 1.
		List<int> _out = new List<int>();

		XmlReader _r = XmlReader.Create(new StringReader(_xml));

		while(_r.Read())
		{
			if(_r.IsStartElement("ExerciseStatus"))
			{
				// The reads step by position: two Reads reach the first child's text, the id, and
				// three more pass its end tag and the next start tag to reach the status text.
				// This needs exactly two children with no whitespace or comment nodes between
				// them, or int.Parse receives the wrong node.
				_r.Read();
				_r.Read();
				int id = int.Parse (_r.Value);
				
				_r.Read();
				_r.Read();
				_r.Read();
				
				int status = int.Parse (_r.Value);
				
				// Example: entries id 4 status 1 and id 5 status 0 return a list holding only 4.
				if(status == 1)
				{
					_out.Add (id);
				}
			}
		}

		return _out;
	}

	/// <summary>
	/// XMLs the parse token.
	/// </summary>
	/// <returns>The parse token.</returns>
	/// <param name="_xml">_xml.</param>
	public static string XMLParseToken(string _xml){
		// Returns the text of the last Token element found, or an empty string when there is none.
		XmlReader _r		= XmlReader.Create(new StringReader(_xml));

		string _outToken = string.Empty;
		
		while (_r.Read ())
		{
			switch (_r.NodeType)
			{
			case XmlNodeType.Element:
				if(_r.Name == "Token")
				{
					_r.Read ();
					_outToken = _r.Value;
				}
				break;
				
			case XmlNodeType.Text:
				break;
			}
			
		}

		return _outToken;
	}


	/// <summary>
	/// XMLs the claim simulate code request send.
	/// </summary>
	/// <returns>The claim simulate code request send.</returns>
	/// <param name="_token">_token.</param>
	/// <param name="_codeToClaim">_code to claim.</param>
	public static string XMLClaimSimulateCodeRequestSend(string _token, string _codeToClaim)
	{
		StringWriterWithEncoding _stringWriter = new StringWriterWithEncoding ();

		
		XmlWriter _xmlWriter = XmlWriter.Create (_stringWriter);
		_xmlWriter.WriteStartDocument ();
		
		// The root holds Token then Code, in that order.
		_xmlWriter.WriteStartElement ("ClaimSimulateExerciseCode");
		
		_xmlWriter.WriteElementString ("Token", _token);

		_xmlWriter.WriteElementString ("Code", _codeToClaim);
		
		_xmlWriter.WriteEndElement ();
		
		_xmlWriter.WriteEndDocument();
		
		_xmlWriter.Flush();
		_stringWriter.Close();
		
		Debug.Log (_stringWriter.ToString ());
		
		return _stringWriter.ToString();
	}

	/// <summary>
	/// Same Status/Message parsing as XMLUserLoginMsgParse; status 0 yields a fixed CODE CLAIMED!
	/// description.
	/// </summary>
	public static Dictionary<string, string> XMLClaimCodeRequestMsgParse(string _responseText)
	{
		/*
		     <?xml version="1.0" encoding="utf-8" ?>
			- <LoginResponse xmlns:i="http://www.w3.org/2001/XMLSchema-instance">
		    <Status>0</Status>
			- <Message>
		    <Id>02</Id>
		    <Type>Type</Type>
		    <Description>ERROR 02</Description>
		    </Message>
		    </LoginResponse>
		 */
		
		Dictionary<string, string> _out = new Dictionary<string, string> ();
		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		
		StringReader _stringReader = new StringReader(_responseText);
		
		doc.LoadXml(_stringReader.ReadToEnd());
		
		//Get status
		XmlNodeList status = doc.GetElementsByTagName("Status");
		
		foreach (XmlNode s in status)
		{
			XmlNode _node_status = s.ChildNodes[0];
			
			Debug.Log ("STATUS:" + _node_status.InnerText);
			
			_out["Status"] = _node_status.InnerText;
			
			if(_node_status.InnerText == "0")
			{
				_out["Description"] = "CODE CLAIMED!";
			}
			else
			{
				//Get message
				XmlNodeList messages = doc.GetElementsByTagName("Message");
				
				foreach (XmlNode m in messages)
				{
					//Get Id
					XmlNode _node_Id = m.ChildNodes[0];
					
					_out["Id"] = _node_Id.InnerText;
					
					//Get Type
					XmlNode _node_Type = m.ChildNodes[1];
					
					_out["Type"] = _node_Type.InnerText;
					
					//Get Description
					XmlNode _node_Description = m.ChildNodes[2];
					
					_out["Description"] = _node_Description.InnerText;
				}
			}
		}
		
		return _out;
	}

	/// <summary>
	/// Same Status/Message parsing again; status 0 yields a fixed RESULTS RECEIVED description.
	/// </summary>
	public static Dictionary<string, string> XMLGetExercisesStatusRequestMsgParse(string _responseText)
	{
		/*
		     <?xml version="1.0" encoding="utf-8" ?>
			- <LoginResponse xmlns:i="http://www.w3.org/2001/XMLSchema-instance">
		    <Status>0</Status>
			- <Message>
		    <Id>02</Id>
		    <Type>Type</Type>
		    <Description>ERROR 02</Description>
		    </Message>
		    </LoginResponse>
		 */
		
		Dictionary<string, string> _out = new Dictionary<string, string> ();
		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		
		StringReader _stringReader = new StringReader(_responseText);
		
		doc.LoadXml(_stringReader.ReadToEnd());
		
		//Get status
		XmlNodeList status = doc.GetElementsByTagName("Status");
		
		foreach (XmlNode s in status)
		{
			XmlNode _node_status = s.ChildNodes[0];
			
			Debug.Log ("STATUS:" + _node_status.InnerText);
			
			_out["Status"] = _node_status.InnerText;
			
			if(_node_status.InnerText == "0")
			{
				_out["Description"] = "RESULTS RECEIVED";
			}
			else
			{
				//Get message
				XmlNodeList messages = doc.GetElementsByTagName("Message");
				
				foreach (XmlNode m in messages)
				{
					//Get Id
					XmlNode _node_Id = m.ChildNodes[0];
					
					_out["Id"] = _node_Id.InnerText;
					
					//Get Type
					XmlNode _node_Type = m.ChildNodes[1];
					
					_out["Type"] = _node_Type.InnerText;
					
					//Get Description
					XmlNode _node_Description = m.ChildNodes[2];
					
					_out["Description"] = _node_Description.InnerText;
				}
			}
		}
		
		return _out;
	}
}
