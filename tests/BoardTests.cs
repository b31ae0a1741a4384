using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class BoardTests
{
    [Fact]
    public void ClickingUnitAndTileBuildsThePathPreview()
    {
        Load("board");
        Run("click Zorua");
        Assert.Equal("Zorua ", Get("Canvas/InputField").GetComponent<InputField>().text);
        Assert.Equal("1", Get("Canvas/Text1").GetComponent<Text>().text);
        Run("frames 1", "click 移动/移动右/右2");
        Assert.Equal("Zorua D D ", Get("Canvas/InputField").GetComponent<InputField>().text);
        Assert.Equal("3", Get("Canvas/Text1").GetComponent<Text>().text);
        Near(new Vector3(0.5f, 0.816f, 0), Get("箭头/箭1").transform.position);
        Near(new Vector3(1.5f, 0.816f, 0), Get("箭头/箭2").transform.position);
        Assert.Equal(180f, Get("箭头/箭2").transform.eulerAngles.y, 2);
        Near(new Vector3(2, 0.816f, 0), Get("移动").transform.position);
        Run("frames 1");
        Assert.True(Get("移动/移动右/右3").activeSelf);
    }

    [Fact]
    public void UnknownUnitNameParksTheCursor()
    {
        Load("board");
        Run("type Canvas/InputField Eevee D ");
        Near(new Vector3(50, 0, 0), Get("移动").transform.position);
    }
}
