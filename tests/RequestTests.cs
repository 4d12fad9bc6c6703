/*
 * Checks the XML requests sent to the web service character for character, and the parsing of its
 * replies. Each request starts with a utf-8 declaration. Status replies map status 0 to a fixed
 * description per call, and any other status to the service's message fields. The data parsers
 * turn catalogues, exercise status, best results and skill scores into typed values; the replies
 * use varying root names such as R, so the parsers are expected not to depend on the root element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Xunit;

public class RequestTests
{
	/// <summary>
	/// The declaration that every builder's output is expected to start with; a plain StringWriter
	/// would declare utf-16.
	/// </summary>
	const string Utf8 = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";

	/// <summary>
	/// XmlWriter takes the declaration's encoding from the TextWriter's Encoding, and disposing it
	/// flushes the text; the cut keeps everything up to and including the closing ?&gt;.
	/// </summary>
	static string Declaration(StringWriterWithEncoding _writer)
	{
		using (XmlWriter _xml = XmlWriter.Create(_writer)) _xml.WriteElementString("A", "");
		return _writer.ToString().Substring(0, _writer.ToString().IndexOf("?>") + 2);
	}

	[Fact]
	public void WriterDeclaresUtf8OrTheChosenEncoding()
	{
		Assert.Equal(Utf8, Declaration(new StringWriterWithEncoding()));
		Assert.Equal("<?xml version=\"1.0\" encoding=\"iso-8859-1\"?>", Declaration(new StringWriterWithEncoding(new StringBuilder(), Encoding.Latin1)));
		// A null encoding reports utf-16 rather than throwing.
		Assert.Equal("utf-16", new StringWriterWithEncoding((Encoding)null).Encoding.WebName);
	}

	[Fact]
	public void LoginRequestReplyAndToken()
	{
		Assert.Equal(Utf8 + "<Login><Email>a@b.c</Email><Password>pw</Password></Login>", XMLRequestResponsesParser.XMLUserLoginSend("a@b.c", "pw"));
		Dictionary<string, string> _reply = XMLRequestResponsesParser.XMLUserLoginMsgParse("<LoginResponse><Status>0</Status><Token>t1</Token></LoginResponse>");
		Assert.Equal("0", _reply["Status"]);
		// Status 0 carries no Message element, so the description is a fixed text for this call.
		Assert.Equal("Login successfully", _reply["Description"]);
		Assert.Equal("t1", XMLRequestResponsesParser.XMLParseToken("<LoginResponse><Status>0</Status><Token>t1</Token></LoginResponse>"));
		// A reply with no Token element gives an empty string, not null or an exception.
		Assert.Equal("", XMLRequestResponsesParser.XMLParseToken("<LoginResponse/>"));
	}

	/// <summary>
	/// The four status parsers share the non-zero handling, so one theory runs each of them.
	/// </summary>
	public static TheoryData<Func<string, Dictionary<string, string>>> StatusParsers = new TheoryData<Func<string, Dictionary<string, string>>> {
		XMLRequestResponsesParser.XMLUserLoginMsgParse, XMLRequestResponsesParser.XMLGetUserDataMsgParse,
		XMLRequestResponsesParser.XMLGetExercisesStatusRequestMsgParse, XMLRequestResponsesParser.XMLClaimCodeRequestMsgParse };

	[Theory, MemberData(nameof(StatusParsers))]
	public void NonZeroStatusReadsTheServiceMessage(Func<string, Dictionary<string, string>> _parse)
	{
		Dictionary<string, string> _reply = _parse("<R><Status>1</Status><Message><Id>02</Id><Type>Error</Type><Description>ERROR 02</Description></Message></R>");
		// Message fields are kept as text, so Id stays 02 with its leading zero.
		Assert.Equal(new[] { "1", "02", "Error", "ERROR 02" }, new[] { _reply["Status"], _reply["Id"], _reply["Type"], _reply["Description"] });
	}

	[Fact]
	public void RegisterRecoveryAndTokenCheckRequests()
	{
		// Email and Password come before UserInfo even though the parameters put the names first,
		// and UserInfo carries an xmlns:i namespace declaration.
		Assert.Equal(Utf8 + "<Register><Email>a@b.c</Email><Password>pw</Password><UserInfo xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">"
			+ "<FirstName>Ana</FirstName><LastName>Ruiz</LastName><BornDate>1990-01-02</BornDate><WorkPlace>Clinic</WorkPlace><Profession>Nurse</Profession></UserInfo></Register>",
			XMLRequestResponsesParser.XMLUserRegisterSend("Ana", "Ruiz", "pw", "a@b.c", "1990-01-02", "Clinic", "Nurse"));
		Assert.Equal(Utf8 + "<RecoverPassword><Email>a@b.c</Email></RecoverPassword>", XMLRequestResponsesParser.XMLUserRecoveryPasswordSend("a@b.c"));
		Assert.Equal(Utf8 + "<CheckToken><Token>abc</Token></CheckToken>", XMLRequestResponsesParser.XMLUserTokenCheckSend("abc"));
	}

	[Fact]
	public void UserDataRequestReplyWithPlaceholdersAndStatus()
	{
		Assert.Equal(Utf8 + "<GetUserData><Token>t1</Token></GetUserData>", XMLRequestResponsesParser.XMLGetUserDataSend("t1"));
		Dictionary<string, string> _data = XMLRequestResponsesParser.XMLGetUserDataResponse("<R><UserInfo><FirstName>Ana</FirstName><Email>a@b.c</Email><Profession>Nurse</Profession></UserInfo></R>");
		Assert.Equal("Ana", _data["FirstName"]);
		Assert.Equal("a@b.c", _data["Email"]);
		Assert.Equal("Nurse", _data["Profession"]);
		// Fields the reply lacks get the text Miss field in service, as shown for LastName and
		// Institution, while WorkPlace gets no key at all.
		Assert.Equal("Miss field in service", _data["LastName"]);
		Assert.Equal("Miss field in service", _data["Institution"]);
		Assert.False(_data.ContainsKey("WorkPlace"));
		Assert.Equal("Login successfully", XMLRequestResponsesParser.XMLGetUserDataMsgParse("<R><Status>0</Status></R>")["Description"]);
	}

	[Fact]
	public void UpdateUserDataRequest()
	{
		string _request = XMLRequestResponsesParser.XMLUpdateUserDataSend("t1", "Ana", "Ruiz", "1990-01-02", "Clinic");
		// Only the two ends are compared, so the part between the opening UserInfo tag and
		// LastName is not checked.
		Assert.StartsWith(Utf8 + "<UpdateUserData><Token>t1</Token><UserInfo xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">", _request);
		Assert.EndsWith("<LastName>Ruiz</LastName><BornDate>1990-01-02</BornDate><WorkPlace>Clinic</WorkPlace></UserInfo></UpdateUserData>", _request);
	}

	[Fact]
	public void CataloguesOfSkillsAndExercises()
	{
		// The line breaks between elements are whitespace the parser must step over, and Id
		// becomes an int.
		List<SSkillData> _skills = XMLRequestResponsesParser.XMLGetSkillsDataParse("<R><Skills>\n<SkillData><Id>2</Id><Name>Visual</Name><Description>Vista</Description></SkillData>\n</Skills></R>");
		Assert.Equal(new object[] { 2, "Visual", "Vista" }, new object[] { _skills[0]._id, _skills[0]._name, _skills[0]._description });
		SScenaryData _scenary = Assert.Single(XMLRequestResponsesParser.XMLGetScenariesDataParse("<R><ExerciseData><Id>9</Id><Name>Pelota</Name><Description>D</Description><TypeId>3</TypeId><TypeName>Juego</TypeName></ExerciseData></R>"));
		Assert.Equal(new object[] { 9, "Pelota", "D", 3, "Juego" }, new object[] { _scenary._id, _scenary._name, _scenary._description, _scenary._typeId, _scenary._typeName });
	}

	[Fact]
	public void NonNumericIdAbortsTheParse()
	{
		// A non-numeric Id makes the whole parse throw FormatException, so no partial list comes
		// back.
		Assert.Throws<FormatException>(() => XMLRequestResponsesParser.XMLGetSkillsDataParse("<R><SkillData><Id>x</Id><Name>N</Name><Description>D</Description></SkillData></R>"));
	}

	[Fact]
	public void ExerciseStatusRequestAndOnlyStatusOneIds()
	{
		Assert.Equal(Utf8 + "<GetExercisesStatus><Token>t1</Token></GetExercisesStatus>", XMLRequestResponsesParser.XMLGetExercisesStatusResultSend("t1"));
		// Only exercises whose Status is 1 are returned, in reply order: 4 and 8, while 5 with
		// status 0 is dropped.
		Assert.Equal(new[] { 4, 8 }, XMLRequestResponsesParser.XMLGetExercisesStatusResultParse("<R><Exercises>"
			+ "<ExerciseStatus><Id>4</Id><Status>1</Status></ExerciseStatus><ExerciseStatus><Id>5</Id><Status>0</Status></ExerciseStatus>"
			+ "<ExerciseStatus><Id>8</Id><Status>1</Status></ExerciseStatus></Exercises></R>"));
		Assert.Equal("RESULTS RECEIVED", XMLRequestResponsesParser.XMLGetExercisesStatusRequestMsgParse("<R><Status>0</Status></R>")["Description"]);
	}

	[Fact]
	public void SubmitResultsWithParsedDate()
	{
		// ParseDate gives the zero-padded year-month-day text that the Timestamp element expects.
		SScenaryResultFormatted _result = new SScenaryResultFormatted { _id = 9, _date = XMLRequestResponsesParser.ParseDate(new DateTime(2024, 3, 5)), _seconds = 61,
			_skillList = new List<SSkillScore> { new SSkillScore { _id = 1, _score = 70 }, new SSkillScore { _id = 6, _score = 40 } } };
		// Scores are written in list order, each as a SkillScore holding Id and Score.
		Assert.Equal(Utf8 + "<SubmitExerciseResults><Token>t1</Token><Results><ExerciseResult><Id>9</Id><Timestamp>2024-03-05</Timestamp><TotalSeconds>61</TotalSeconds>"
			+ "<Scores><SkillScore><Id>1</Id><Score>70</Score></SkillScore><SkillScore><Id>6</Id><Score>40</Score></SkillScore></Scores></ExerciseResult></Results></SubmitExerciseResults>",
			XMLRequestResponsesParser.XMLSubmitScenaryResultsSend("t1", new List<SScenaryResultFormatted> { _result }));
		Assert.Equal("2024-11-25", XMLRequestResponsesParser.ParseDate(new DateTime(2024, 11, 25)));
	}

	[Fact]
	public void BestExerciseResultsByCodeFirstKeptAndNoScoresIsZero()
	{
		Assert.Equal(Utf8 + "<GetBestExercisesResults><Token>t1</Token></GetBestExercisesResults>", XMLRequestResponsesParser.XMLGetBestScenaryResultsSend("t1"));
		// Empty Timestamp, TotalSeconds and Other elements sit between Name and the scores, and
		// the parser must pass over them.
		const string Head = "<ExerciseResult><Id>{0}</Id><Name>{1}</Name><Timestamp/><TotalSeconds/><Other/>";
		// Code 3 appears twice and the first entry, Pelota, is kept; code 5 has no Scores element
		// and gets all zeros. Skill ids 1 to 7 fill the fields in order, so id 2's 75 lands in
		// _visual and id 7's 20 lands in _reaction.
		Dictionary<EActivityCode, SActivityData> _best = XMLRequestResponsesParser.XMLGetBestScenaryResultsParse("<R>"
			+ string.Format(Head, 3, "Pelota") + "<Scores><SkillScore><Id>2</Id><Score>75</Score></SkillScore><SkillScore><Id>7</Id><Score>20</Score></SkillScore></Scores></ExerciseResult>"
			+ string.Format(Head, 3, "Repetido") + "<Scores/></ExerciseResult>"
			+ string.Format(Head, 5, "Laberinto") + "<Notes/></ExerciseResult></R>");
		SActivityData _ball = _best[(EActivityCode)3];
		Assert.Equal("Pelota", _ball._name);
		Assert.Equal(new[] { 0, 75, 0, 0, 0, 0, 20 }, new[] { _ball._propioception, _ball._visual, _ball._auditive, _ball._vestibular, _ball._accesibility, _ball._cognitive, _ball._reaction });
		SActivityData _maze = _best[(EActivityCode)5];
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0 }, new[] { _maze._propioception, _maze._visual, _maze._auditive, _maze._vestibular, _maze._accesibility, _maze._cognitive, _maze._reaction });
	}

	[Fact]
	public void BestSkillResultsIndexedByIdWithMissingAsMinusOne()
	{
		Assert.Equal(Utf8 + "<GetBestSkillsResults><Token>t1</Token></GetBestSkillsResults>", XMLRequestResponsesParser.XMLGetBestSkillResultsSend("t1"));
		// The index is the skill id: here there are eight slots for ids 0 to 7. Index 0 holds 0,
		// absent ids 2, 4, 5 and 6 hold -1, a real score of 0 stays 0, and id 9, beyond the array,
		// is dropped.
		Assert.Equal(new[] { 0, 90, -1, 35, -1, -1, -1, 0 }, XMLRequestResponsesParser.XMLGetBestSkillResultsParse("<R>"
			+ "<SkillScore><Id>3</Id><Score>35</Score></SkillScore><SkillScore><Id>1</Id><Score>90</Score></SkillScore>"
			+ "<SkillScore><Id>7</Id><Score>0</Score></SkillScore><SkillScore><Id>9</Id><Score>50</Score></SkillScore></R>"));
	}

	[Fact]
	public void ClaimCodeRequestAndReply()
	{
		Assert.Equal(Utf8 + "<ClaimSimulateExerciseCode><Token>t1</Token><Code>ABC123</Code></ClaimSimulateExerciseCode>", XMLRequestResponsesParser.XMLClaimSimulateCodeRequestSend("t1", "ABC123"));
		// A claim reply with status 0 describes itself as CODE CLAIMED!
		Assert.Equal("CODE CLAIMED!", XMLRequestResponsesParser.XMLClaimCodeRequestMsgParse("<R><Status>0</Status></R>")["Description"]);
	}
}
